using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		transform.Rotate(new Vector3(0f,0f,0f));
		// Loops a spin to y 1080, three full turns, at speed 19.
		iTween.RotateTo(gameObject, iTween.Hash("y", 1080f,"loopType",iTween.LoopType.loop, "speed", 19f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
