/*
 * Ends the game with GAME_OVER_crashed when this object is named "codeX500" and a collider tagged
 * "codeX9190" enters its trigger. The RCC camera is detached from the player car first.
 */
using UnityEngine;



public class destroyCam : MonoBehaviour
{

	private GamePlayScript S;

	bool once = false;



	void Start()
	{
		S = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();


	}

	void OnTriggerEnter(Collider other)
	{

		if (gameObject.transform.name == "codeX500" && other.transform.tag == "codeX9190") {

			print(other.transform.name);
			GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = null;
			S.GAME_OVER_crashed ();

				
		}
	}


	void Update()
	{
	}



}
