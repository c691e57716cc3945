using UnityEngine;

public class LeftArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Swings 40 units along +x and back every half second; z is forced to 0.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x + 40f, gameObject.transform.position.y, 0f),"easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
