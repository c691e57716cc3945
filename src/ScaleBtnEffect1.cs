/*
 * Pulses x and y scale toward value and back over time seconds in an elastic ping-pong. pauseNow
 * pauses the tween as soon as it is created.
 */
using UnityEngine;

public class ScaleBtnEffect1 : MonoBehaviour {

	// Use this for initialization
	public float time;
	public float value;
	public bool pauseNow;
	void Start () 
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",value,"y",value,"time",time,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		if(pauseNow)
		iTween.Pause(this.gameObject);
	}
}
