/*
 * Walks the hierarchy under XXX once at start. It adds a MeshCollider to each object that has a
 * Renderer but no MeshCollider, and removes any Animation component.
 */
using UnityEngine;
 
public class mesher : MonoBehaviour
{

	public Transform XXX;
	private int count_objects = 0;

	void Start()
	{

		MESH_FOR_ALL();
	}

	void checker(Transform t)
	{
		GameObject G = t.gameObject;
		if (G.GetComponent<Renderer>() && !G.GetComponent<MeshCollider>())
		{
			G.AddComponent<MeshCollider>();
		}
		if (G.GetComponent<Animator>())
		{
	
	
		}
		if (G.GetComponent<Animation>())
		{
			Destroy(G.GetComponent<Animation>());
		}
	}


	public void MESH_FOR_ALL()
	{
		FindTransform(XXX, "ARasdasdasdROW__");
	
			print(count_objects);


	}

	public Transform FindTransform(Transform parent, string name)
	{
		// The walk stops at the first transform with this name. That transform and any not yet
		// visited are left unchanged, and count_objects counts only the visited ones.
		if (parent.name.Equals(name))
		{
			return parent;
		}
		checker(parent);
		count_objects++;
		foreach (Transform child in parent)
		{
			Transform found = FindTransform(child, name);
			if (found != null)
			{
				return found;
			}
		}

		return null;
	}


}
