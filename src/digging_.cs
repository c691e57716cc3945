/*
 * Lifts one mud piece per dig. Once trigi has entered this trigger (b_one) and digging_condi has
 * re-armed b_two, Update checks each frame whether basic4 is tilted far enough. If so,
 * piece[INDEX] moves onto posi_dg, plane[INDEX] is removed and cnt_index counts the dig. The
 * static flags are shared with digging_condi, which drops the piece and advances INDEX.
 */
using UnityEngine;



public class digging_ : MonoBehaviour
{
	public GameObject CONTROLS_ ;
	private bool once = false;
	bool Inside = false;
	public static bool b_one = false;
	public static bool b_two = false;
	public float Zee,timeTO;
	public GameObject gameO,trigi;
	bool cond = false;
	public int INDEX;
	public GameObject[] plane;
	public GameObject[] piece;
	public GameObject posi_dg,area_dg,parts_mud;
	public GameObject basic4;

	public static int cnt_index = 0;

	void Start()
	{
		cnt_index = 0;
		parts_mud.SetActive (true);
		b_two = true;
	}

	void OnTriggerEnter(Collider other)
	{
	

		if (other.gameObject == trigi) {
			print ("aya");

			b_one = true;
		}
	}
	public static bool cond1 = true;
	void OnTriggerExit(Collider other)
	{

		if (other.gameObject == trigi) {

		}
	}

	void CHECK(){

		if (Inside == true) {

		}

	}
	void Update()
	{
		if (b_one == true && b_two == true) {
		
			PICK_IT ();
		}
	}
	void PICK_IT(){
	
		if (cond == false) {
			// eulerAngles.x is reported between 0 and 360, so this range covers a tilt of up to 43
			// degrees below zero.
			if (basic4.transform.eulerAngles.x >= 317f) {
				if (basic4.transform.eulerAngles.x <= 360f) {
					b_one = false;	
					b_two = false;
					cond1 = false;
					cond = true;
					piece [INDEX].transform.position = posi_dg.transform.position;
					piece [INDEX].transform.rotation = posi_dg.transform.rotation;
					piece[INDEX].transform.localScale = posi_dg.transform.localScale * 1.7f;
					piece [INDEX].transform.parent = posi_dg.transform.parent.transform;
					Destroy (plane [INDEX],0.01f);
					// cond blocks another pick for two seconds.
					Invoke ("condon", 2f);
					cnt_index++;
				}
			}
		}
	}
	void condon(){
		cond = false;
	}


}
