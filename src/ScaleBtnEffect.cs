/*
 * Pulses x and y scale to 1.05 and back in an endless elastic half-second ping-pong.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",1.05f,"y",1.05f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
	}
	
}
