using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The tilt starts at +5 degrees and swings to -5 and back again in a loop.
		gameObject.transform.Rotate (new Vector3(0,0,5));
		iTween.RotateTo (gameObject, iTween.Hash ("z", -5, "loopType",iTween.LoopType.pingPong,"speed",45,"easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
