/*
 * Runs a stunt when something tagged JET enters this trigger. It shows the CameraX child of 0A,
 * makes four tiles pass-through and tilts JETSKI to 43 degrees local x. Update then tracks
 * JETSKI's height in two phases. First it waits for a drop below 30 and moves Dome to JETSKI's x
 * and z. Then it waits for a rise above 30, makes the tiles solid again and hides the camera one
 * second later.
 */
using UnityEngine;

public class jet_ski_stunt_1 : MonoBehaviour {

	// Use this for initialization
	GameObject jetski;

	void Start () 
	{

		jetski= GameObject.Find ("JETSKI");
	}


	bool b_coll_on;

	void OnTriggerEnter (Collider other) 
	{

		if(other.tag == "JET")
		{
GameObject.Find ("0A").transform.FindChild ("CameraX").gameObject.SetActive (true);
			b_coll_on=true;
			Invoke ("ROTX" , 0.003f);
		}
	}

	void ROTX()
	{

		// i runs from 1 to 4, so Tile1 through Tile4 must all exist and each must have a
		// BoxCollider.
		for (int i = 1; i < 5; i++)
		{
			GameObject.Find ("Tile" + i ).GetComponent<BoxCollider> ().isTrigger = true ;
		}

		iTween.RotateTo(jetski, iTween.Hash("x",43f,"time",1.5f, "easeType", iTween.EaseType.linear,"isLocal",true));
	}

	bool b_coll_on2;
	void OnTriggerExit (Collider other) 
	{

		Invoke ("RESUME_TIME" , 0.35f);
	}

	void RESUME_TIME()
	{
		Time.timeScale = 1;
	}
	// Update is called once per frame
	void Update () 

	{
		if(b_coll_on)
		{
			if(jetski.transform.position.y<30)
			{
				b_coll_on=false;
				GameObject.Find ("Dome").transform.position= new Vector3(jetski.transform.position.x, GameObject.Find ("Dome").transform.position.y,jetski.transform.position.z);
				b_coll_on2=true;
			}
		}

		else if(b_coll_on2)
		{
			if(jetski.transform.position.y>30)
			{
				b_coll_on2=false;

		for (int i = 1; i < 5; i++)
		{
			GameObject.Find ("Tile" + i ).GetComponent<BoxCollider> ().isTrigger = false ;
		}
		Invoke ("cam_fo0" , 1f);
			}
		}
	}

	void cam_fo0()
	{
GameObject.Find ("0A").transform.FindChild ("CameraX").gameObject.SetActive (false);
	}
}
