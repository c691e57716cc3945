/*
 * At start, sets this object's tk2dTextMesh text to GameManager.Instance.player_name.
 */
using UnityEngine;
 

public class numberPlate : MonoBehaviour
{

	void Start()
	{

		gameObject.GetComponent<tk2dTextMesh>().text = GameManager.Instance.player_name;
	}
	void Update()
	{
	}



}
