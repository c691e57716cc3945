using UnityEngine;

public class pedal_straight : MonoBehaviour {
	int frame;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		frame++;
// Every fifth frame, forces the world z rotation to -178.826.
if(frame%5==0)
		transform.rotation = Quaternion.Euler (new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, -178.826f));
	
	}
}
