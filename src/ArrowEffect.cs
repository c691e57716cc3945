using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ping-pongs the x scale toward 0.98 so the arrow keeps pulsing.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.98,"loopType",iTween.LoopType.pingPong,"speed",0.1,"easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
