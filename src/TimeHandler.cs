using UnityEngine;

public class TimeHandler : MonoBehaviour {
	tk2dTextMesh timer;
	public float f_Munites;
	public float f_Miliseconds;
	public float f_Seconds=50;


	// Use this for initialization
	void Start () 
	{
		// Caches the 2D Toolkit text mesh on this object, or null if none is attached.
		timer = this.gameObject.GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
