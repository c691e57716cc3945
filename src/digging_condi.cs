/*
 * Drops the carried mud piece into MUD when trigi enters this trigger after a pick, and re-arms
 * digging when trigi leaves.
 */
using UnityEngine;


public class digging_condi : MonoBehaviour
{
    public GameObject trigi;
    public digging_ d;
    public GameObject  MUD;
    void Start()
    {

    }



    void OnTriggerEnter(Collider other)
    {


        if (other.gameObject == trigi) {
            if (digging_.cond1 == false) {
                d.piece [d.INDEX].transform.parent = null;
                d.piece [d.INDEX].transform.position = MUD.transform.position;
                d.piece[d.INDEX].transform.localScale = d.piece[d.INDEX].transform.localScale * 0.2f;
                // MUD grows with each drop: INDEX 0 gives a scale of 2, INDEX 1 gives 4 and INDEX
                // 2 gives 6.
                MUD.transform.localScale = Vector3.one * 2 * (d.INDEX+1);
                d.INDEX++;

                digging_.cond1 = true;
            }


        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject == trigi) {

            digging_.b_two = true;
			// After three counted digs, the next exit of trigi passes the level and hides
			// exa_contr if it exists.
			if (digging_.cnt_index == 3) {
				GameObject.Find ("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
				if(	GameObject.Find("exa_contr"))GameObject.Find("exa_contr").SetActive(false);
			}

        }
    }


}
