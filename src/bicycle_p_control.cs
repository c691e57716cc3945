using UnityEngine;

public class bicycle_p_control : MonoBehaviour {

	public LoopRotate_X thisC;
	public GameObject pedal;
	float thisSpeed;		int counter=1000;

	// Use this for initialization
	void Start () 
	{
		pedal.AddComponent<LoopRotate_X>();
	}
	

	// Update is called once per frame
	void Update () 
	{
		counter++;

// Copies the bike speed to the pedal each frame; LoopRotate_X reads it every half second.
if(GetComponent<BikeControl>())
pedal.GetComponent<LoopRotate_X>().speed= GetComponent<BikeControl>().speed;


	}
}
