/*
 * Ends the game if a "myCar" object is still inside this trigger InFireTime seconds after entering
 * it.
 */
using UnityEngine;



public class fire_box : MonoBehaviour
{

	private GamePlayScript S;

	bool once = false;
	bool Inside = false;
	public float InFireTime;


	void Start()
	{
		S = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();

	}

	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "myCar") {

			Inside = true;
			// Each entry schedules its own CHECK, so a check left pending from an earlier visit
			// also sees Inside set by a later re-entry.
			Invoke ("CHECK", InFireTime);

		
		}
	}

	void OnTriggerExit(Collider other)
	{

		if (other.tag == "myCar") {


			Inside = false;
		}
	}

	void CHECK(){
	
		if (Inside == true) {
		
			S.GAME_OVER ();
		}
	
	}


	void Update()
	{
	}



}
