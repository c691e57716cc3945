/*
 * Loops a linear local rotation to value on the Inspector-named axis after delay. timeOrSpeed
 * names whether ThatValueTime is iTween's time or its speed.
 */
using UnityEngine;

public class moveTOO : MonoBehaviour {
	
	public string axis;
	public float value;
	public string timeOrSpeed;
	public float ThatValueTime;
	public float delay;
	
	void Start () 
	{
		iTween.RotateTo(gameObject, iTween.Hash(axis, value , "loopType", iTween.LoopType.loop,  timeOrSpeed ,ThatValueTime,"delay",delay, "easeType", iTween.EaseType.linear,"isLocal",true));
	}	
}
