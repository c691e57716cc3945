/*
 * Turns this object to face the target on every LateUpdate, which runs after all Update calls for
 * the frame. Nothing happens while no target is set.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow_rotate : MonoBehaviour
    {
       
        [SerializeField]
		private Transform target;
        [SerializeField]
		private float rotationDamping;
        [SerializeField]
		private float heightDamping;
        [SerializeField]
		private float distance = 10.0f;
        [SerializeField]
		private float height = 5.0f;
        void Start()
        {
        
        }


        void LateUpdate()
        {
            
            // Unity's bool check on objects also treats a destroyed target as missing, so
            // destroying the target at runtime stops the turning.
            if (!target)
                return;

            // Calculate the current rotation angles

            float wantedRotationAngle = target.eulerAngles.y;
        
			float currentRotationAngle = transform.eulerAngles.y;
		
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
			transform.LookAt (target);
        
            
        }
    }
}
