/*
 * Reacts to collisions with objects tagged "sika2" by removing their MeshCollider and dropping
 * them one unit.
 */
using UnityEngine;


public class Collision_exa : MonoBehaviour
{
	private Vector3 posz;
	private int count = 0;
    void Start()
    {

    }



    void OnCollisionEnter(Collision other)
    {


		if (other.gameObject.tag == "sika2") {
			Destroy (other.gameObject.GetComponent<MeshCollider>());
			posz = other.gameObject.transform.position;
			other.gameObject.transform.position = new Vector3 (posz.x, posz.y - 1, posz.z);
			count++;
			// The count is kept per component, so the 1st, 3rd, 5th and later odd-numbered hits
			// destroy the object and even ones leave it.
			if (count % 2 != 0)
				Destroy (other.gameObject);
		}
    }


}
