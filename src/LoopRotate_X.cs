/*
 * Spins the object endlessly about its local x axis with iTween. Every half second it pauses,
 * resumes or retimes the tween according to speed, which bicycle_p_control copies in each frame.
 */
using UnityEngine;

public class LoopRotate_X : MonoBehaviour {
	public float speed;int count=1;

	// Use this for initialization
	void Start () 
	{
		transform.Rotate(new Vector3(0f,0f,0f));
		iTween.RotateTo(gameObject, iTween.Hash("x",108000f,"loopType",iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear,"isLocal",true));
		rotate_round();
	}
		
	// Update is called once per frame
	void Update ()
	{
if(speed<0.3f)
		iTween.Pause(gameObject);


	}

	void rotate_round()
	{

// Below 0.3 the spin pauses. From 0.3 up to 10 it resumes. Between 10 and 20 time becomes 360.
// Exactly 10, exactly 20 and anything above 20 fall to time 225.
if(speed<0.3f)
		iTween.Pause(gameObject);
		else if((speed>0)&&(speed<10f))
			iTween.Resume(gameObject);
		else if((speed>10)&&(speed<20f))
		{
			this.gameObject.GetComponent<iTween>().time=360f;
			iTween.Resume(gameObject);

		}
		else
		{
			this.gameObject.GetComponent<iTween>().time=225f;
			iTween.Resume(gameObject);

		}

		// Reschedules itself, so the check repeats every 0.5 seconds.
		Invoke("rotate_round" , 0.5f);
	}
}
