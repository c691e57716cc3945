/*
 * Forwards each physics collision on this object to CRASH_OBJ of the GamePlayScript on
 * 0_GAME_CONTROLLER, passing the other object's name and tag and this object.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	public dec obj;


	
	// Use this for initialization
	void Start () {
		obj = GameObject.Find("DEC _dont del").GetComponent<dec>(); 
	}
	void OnCollisionEnter(Collision other) 
	{
		print ("why");
		print("scr:      "+transform.name+"          collided by :   "+other.transform.name+"    collided tag by :   "+other.transform.tag);
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().CRASH_OBJ(other.gameObject.name,other.gameObject.tag,transform.gameObject);
	}
}
