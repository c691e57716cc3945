using UnityEngine;

public class triggerEnviScript : MonoBehaviour {
	public dec obj;
	
	// Use this for initialization
	void Start () 
	{
		obj = GameObject.Find("DEC _dont del").GetComponent<dec>();
	}
	void OnTriggerEnter(Collider other) 
	{
		print("scr:      "+transform.name+"          collided by :   "+other.transform.name+"    collided tag by :   "+other.transform.tag);
		if((other.gameObject.layer == 17)&&(other.tag != "ring"))
		{
			obj.toDO(other.gameObject.name,other.gameObject.tag,transform.gameObject);
		}
		// Second path: only on the object named sir, hit by a layer 4 object while modex is 1.
		if((transform.name == "sir")&&(other.gameObject.layer== 4)&&(GameManager.Instance.modex == 1))
		{
			obj.toDO(other.gameObject.name,other.gameObject.tag,transform.gameObject);
		}
	}

	void OnCollisionEnter(Collision other) 
	{
		print ("why");
	}
}
