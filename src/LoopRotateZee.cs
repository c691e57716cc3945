using UnityEngine;

public class LoopRotateZee : MonoBehaviour {
	public float speed=50;
	// Use this for initialization
	void Start () 
	{
		transform.Rotate(new Vector3(0f,0f,0f));
		// Same loop as LoopRotate, but speed is read once here; later changes have no effect.
		iTween.RotateTo(gameObject, iTween.Hash("y", 1080f,"loopType",iTween.LoopType.loop, "speed", speed, "easeType", iTween.EaseType.linear));
	}
		
	// Update is called once per frame
	void Update () {
	
	}
}
