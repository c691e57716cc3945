/*
 * Waits half a second, then rotates the object with iTween to angle on the named axis. It removes
 * this component once time more seconds have passed. The static isSlideEffectDone is false from
 * the coroutine's start until rotateDone runs.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {

	// Use this for initialization
	
	public float angle;
	
	public float time;
	
	public float speed;
	
	public string axis;
	
	/// <summary>
	/// Static, so it is shared by every instance. One running slide marks all of them as not done.
	/// </summary>
	public static bool isSlideEffectDone = true;
	
	public SlideEffect()
	{
	}
	
	public SlideEffect(float angle, float time, float speed,string axis)
	{
		this.angle = angle;
		
		this.time = time;
		
		this.axis = axis;
		
		this.speed = speed;
	}
	
	void Start () 
	{
		StartCoroutine(slideEffect(angle, time, speed, axis));
	}
	
	IEnumerator slideEffect(float angle, float time, float speed, string axis)
	{
		isSlideEffectDone = false;
		
		
		yield return new WaitForSeconds(0.5f);
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash(
			axis, angle, "time", time, "speed", speed, "onComplete","rotateDone","onCompleteTarget",gameObject));
		
		yield return new WaitForSeconds(time);
		
		// This runs time seconds after the tween starts, whether or not the tween has finished.
		Destroy(GetComponent<SlideEffect>());
	}
	
	public static void rotateDone()
	{
		isSlideEffectDone = true;
		
	}
	
	~SlideEffect()
	{
		angle = 0f;
		
		speed = 0f;
		
		time = 0f;
		
		axis = null;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
		
	}
}
