/*
 * Drops game time to a fifth when a JET-tagged object enters. Restores it 0.35 scaled seconds
 * after anything leaves, which is about 1.75 real seconds.
 */
using UnityEngine;

public class slow_motion : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	
	}
	

	void OnTriggerEnter (Collider other) 
	{

		if(other.tag=="JET")
		{
			Time.timeScale=0.2f;
		}

	}

	void OnTriggerExit (Collider other) 
	{

		Invoke ("RESUME_TIME" , 0.35f);
	}


	void RESUME_TIME()
	{
		Time.timeScale=1;
	}

	void Update () 
	{

	}
}
