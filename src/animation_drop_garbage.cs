/*
 * Snaps dhakan1 and dhakan2 to fixed local x rotations, then opens them in sequence. dhakan1 turns
 * to -103 over 5 seconds, and its completion callback starts dhakan2 turning to -161 over 6.
 */
using UnityEngine;

public class animation_drop_garbage : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{


		// The objects are looked up by name, so both must exist in the scene when Start runs.
		GameObject.Find ("dhakan1").transform.localRotation=  Quaternion.Euler(-90f,0f,0f);
		GameObject.Find ("dhakan2").transform.localRotation=  Quaternion.Euler(90f,0f,0f);

		init_drop ();
	}



	public void init_drop()
	{

		iTween.RotateTo (GameObject.Find ("dhakan1"), iTween.Hash ("x", -103f  , "time" , 5f, "delay" , 0.1f,"isLocal",true, "easetype", iTween.EaseType.linear ,"oncomplete" , "drop2" ,"oncompletetarget" , this.gameObject ));
	

	}


	public void drop2()
	{

		iTween.RotateTo (GameObject.Find ("dhakan2"), iTween.Hash ("x", -161f  , "time" , 6f, "delay" , 0.1f,"isLocal",true, "easetype", iTween.EaseType.linear ,"oncomplete" , "drop3" ,"oncompletetarget" , this.gameObject ));


	}

	// Update is called once per frame
	void Update () {
	
	}
}
