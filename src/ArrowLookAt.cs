using UnityEngine;

public class ArrowLookAt : MonoBehaviour {

	public GameObject point;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Skips turning while the target is unset or destroyed.
		if(point)
		{
			this.transform.LookAt(point.transform);
		}
	}
}
