/*
 * At start, puts a randomly chosen M_ARRAY material on the player's SkinnedMeshRenderer. An empty
 * array leaves no valid index.
 */
using UnityEngine;

public class change_mats : MonoBehaviour {

    public Material[] M_ARRAY;
    public GameObject player;
    
	// Use this for initialization
	
	
	
    public void Start ()
	{
	   int length= M_ARRAY.Length;
	   
	   int random_number=Random.Range(0, length);
	   
	   player.GetComponent<SkinnedMeshRenderer>().material =M_ARRAY[random_number];
	   
	   print("pelsara is here");
	}

}
