using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		transform.Rotate(new Vector3(0f,0f, 5f));
		// One-shot spin to z -15000 at speed 20; with no loop type, it stops there.
		iTween.RotateTo (gameObject, iTween.Hash ("z", -15000f , "speed" ,20f , "easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
