/*
 * Rotates gameO on x to Zee over timeTO seconds when a "myCar" collider enters this trigger, and
 * rotates it back to 0 when one leaves.
 */
using UnityEngine;



public class bridge_open : MonoBehaviour
{

	bool once = false;
	bool Inside = false;
 
	public float Zee,timeTO;
	public GameObject gameO;

	void Start()
	{


	}

	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "myCar") {

		
			iTween.RotateTo(gameO, iTween.Hash("x", Zee, "time", timeTO, "easetype",  iTween.EaseType.linear));
	


		
		}
	}

	void OnTriggerExit(Collider other)
	{

		if (other.tag == "myCar") {


			// Any "myCar" collider that exits starts the return, even if another one is still
			// inside.
			iTween.RotateTo(gameO, iTween.Hash("x", 0, "time", timeTO, "easetype",  iTween.EaseType.linear));


		}
	}

	void CHECK()
	{

		if (Inside == true) {

		}

	}


	void Update()
	{
	}



}
