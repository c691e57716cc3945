/*
 * Ends the game the first time an object tagged "Player" enters this trigger, and detaches the RCC
 * main camera from the car before calling GAME_OVER.
 */
using UnityEngine;



public class WATER_OVER : MonoBehaviour
{
	private bool once = false;

	void Start()
	{
	}

	void Update()
	{

	}

	void OnTriggerEnter(Collider other)
	{

		if (other.transform.tag == "Player") {


			// once is never reset, so later player entries are ignored.
			if (!once) {
			
				print ("by TRI ship : " + other.transform.name);
				once = true;
				print (other.transform.name);

				if (GameObject.Find ("RCCMainCamera")) {
					GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = null;
				}
				GameObject.Find ("0_GAME_CONTROLLER").GetComponent<GamePlayScript> ().GAME_OVER ();
			}
		}
	}


	void OnCollisionEnter(Collision other)
	{
		if (other.transform.tag == "Player") {

		
		}
	}


}
