/*
 * Grows x and y scale to 1.15 over ten seconds, then shrinks back, repeating linearly.
 */
using UnityEngine;

public class ScaleBtnEffect555 : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",1.15f,"y",1.15f,"time",10f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
	}
	
}
