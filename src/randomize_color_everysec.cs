/*
 * Gives the SkinnedMeshRenderer a random material from array at start and again every second, as
 * change reschedules itself with Invoke.
 */
using UnityEngine;
    
public class randomize_color_everysec : MonoBehaviour {

	public Material[] array;
	int size;
	void Start () {
		size = array.Length;
		int rand=Random.Range(0,size);
		GetComponent<SkinnedMeshRenderer>().material=array[rand];
		Invoke("change",1);
	}

	void change()
	{
		int rand=Random.Range(0,size);
		GetComponent<SkinnedMeshRenderer>().material=array[rand];
		Invoke("change",1);
	}

	void Update () {
	}
}
