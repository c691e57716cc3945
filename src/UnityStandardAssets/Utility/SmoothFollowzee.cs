/*
 * Pulls this object toward target's position and Euler angles every LateUpdate, interpolating by
 * deltaTime times timex, and does nothing while target is unset.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility {
    public class SmoothFollowzee : MonoBehaviour {

        [SerializeField]
        public Transform target;

        [SerializeField]
        private float rotationDamping;

        [SerializeField]
        private float heightDamping;

        [SerializeField]
        private float distance = 10.0f;

        [SerializeField]
        private float height = 5.0f;


public float timex = 80;


        // Use this for initialization
        void Start() {
        }


        // Update is called once per frame
        void LateUpdate() {
            if (!target)
                return;

            // With timex 80 at 60 fps, deltaTime is about 0.0167 and t is about 1.33. Lerp clamps
            // t to 1, so the object lands exactly on the target.
            transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * timex);
            transform.eulerAngles = Vector3.Lerp(transform.eulerAngles,target.eulerAngles, Time.deltaTime * timex);

        }



    }
}
