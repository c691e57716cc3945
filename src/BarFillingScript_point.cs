/*
 * Counts a vehicle's four tires as they enter this trigger. Once all four are inside, it either
 * sends the player on to another stop or completes the level. Trigger enter and exit add or remove
 * one barCount and a quarter of GameManager.filling per tire, matched by name against the tires
 * array. The bools array marks which tires are in. Update redraws the bar and, on the instance
 * with uniqueScript set, calls REACHED_AT_PARKING once when barCount reaches 4. That method reads
 * per-level counters in GameManager to choose between passing a new position to GamePlayScript
 * through CONTINUE_LEVEL and running the completion coroutines. Script_On gates all counting, and
 * Refresh_ON turns it back on and resets the state.
 */
using UnityEngine;
using System.Collections;

public class BarFillingScript_point : MonoBehaviour {
	public GameObject stop;
	public bool uniqueScript=false;
	public bool Script_On=false;
	int intx;
	bool firstTime=false;
	public GameObject main_player;
	/// <summary>
	/// Only the names of these objects are compared against colliders entering the trigger, so all
	/// four entries must be set.
	/// </summary>
	public GameObject[] tires=new GameObject[4];
	/// <summary>
	/// bools[i] is true while tires[i] is counted as inside, so each tire adds at most one quarter.
	/// </summary>
	private bool[] bools=new bool[4];
	
	private void init()
	{
		for(int i=0;i<4;i++)
		{
			bools[i]=false;
		}
	}
	// Use this for initialization
	void Start () {
		// Caches the player vehicle from GamePlayScript; REACHED_AT_PARKING and
		// WaitForLevelComplete freeze its Rigidbody.
		main_player=GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		// Shared totals and flags are only reset when the script is on, so an instance that is off
		// leaves the bar of the active one untouched.
		if(Script_On)
		{
			GameManager.Instance.filling=0f;
			GameManager.Instance.barCount=0;
			firstTime=false;
			init();
		}
	}
	
	/// <summary>
	/// Re-arms the script for a new stop: Script_On and uniqueScript are set before calling Start,
	/// so Start clears filling, barCount, firstTime and the tire flags.
	/// </summary>
	public void Refresh_ON()
	{
		Debug.Log("Jordan sir !");
		Script_On=true;
		uniqueScript=true;
		Start();
	}
	
	
	void OnTriggerEnter(Collider other) {
		if(Script_On)
		{
			print(other.transform.name);
					
				if(GameObject.Find("BgBar"))
				{
					// The bar background is shown for colliders tagged col1 or Player, independent
					// of the tire counting below.
					if(other.transform.tag=="col1" || other.transform.tag=="Player")
					{
						GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
					}
					
				}
						if(other.transform.name==tires[0].name && !bools[0])
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							bools[0]=true;
						}
						if(other.transform.name==tires[1].name && !bools[1])
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							bools[1]=true;
						}
						if(other.transform.name==tires[2].name && !bools[2])
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							bools[2]=true;
						}
						if(other.transform.name==tires[3].name && !bools[3])
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							bools[3]=true;
						}
		}
	}
	
	
	void OnTriggerExit(Collider other) {
			if(Script_On)
			{
						// A tire only subtracts if it was counted on enter, so this instance's
						// contribution stays between 0 and 4.
						if(other.transform.name==tires[0].name && bools[0])
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							bools[0]=false;
						}
						if(other.transform.name==tires[1].name && bools[1])
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							bools[1]=false;
						}
						if(other.transform.name==tires[2].name && bools[2])
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							bools[2]=false;
						}
						if(other.transform.name==tires[3].name && bools[3])
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							bools[3]=false;
						}
						
						
				
						// The background fades out only when no tire is left inside and the BgBar
						// object exists.
						if(GameManager.Instance.barCount==0 && GameObject.Find("BgBar"))
						{
							GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
						}
			}
		
	}
	
	void Update()
	{
		if(Script_On)
		{
		if(GameObject.Find("bar"))
		{
			
			GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0f,0f,GameManager.Instance.filling,1f);
		}
		if(uniqueScript )
		{
			
			if(GameManager.Instance.barCount==4 && !firstTime )
			{
                // firstTime is set before the call so later frames with barCount still at 4 don't
                // repeat it; Refresh_ON clears it again.
                firstTime = true;
				REACHED_AT_PARKING();
			}
		}
		}
	}

    private void REACHED_AT_PARKING()
    {
        // Freezes the vehicle's physics on arrival, whichever branch follows.
        main_player.GetComponent<Rigidbody>().isKinematic = true;

        // Each listed levelConditions value has a GameManager counter recording how many
        // intermediate stops are done. level1 allows one stop, level3, level4 and level7 allow
        // two, and level8 allows three. While stops remain, the next position and rotation go to
        // pos1 and rot1 and CONTINUE_LEVEL is called. After the last stop, and for any other
        // levelConditions value, the level completes. For example, with levelConditions 3, the
        // first arrival moves level3 from 0 to 1, the second from 1 to 2, and the third starts
        // WaitForLevelComplete.
        if (PlayerPrefs.GetInt("levelConditions") == 1)
        {
            if (GameManager.Instance.level1 == 0)
            {
                Vector3 pos =new Vector3(698.71f,-2.65f,-446.89f);
                Vector3 rot =new Vector3 (0f,0f,0f);

                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                GameManager.Instance.level1 = 1;
                CONTINUE_LEVEL(1);
            }
            else
            {
                StartCoroutine(WaitForLevelComplete());
            }
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 3)
        {
            if( GameManager.Instance.level3 == 0)
            {
                Vector3 pos =new Vector3(562.03f,-2.65f,-623.57f);
                Vector3 rot =new Vector3(0f,237.94f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                GameManager.Instance.level3 = 1;
                CONTINUE_LEVEL(1);
            }
            else if( GameManager.Instance.level3 == 1)
            {
                  Vector3 pos =new Vector3(660.54f,-2.65f,-513.8f);
                  Vector3 rot =new Vector3 (0f,90f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                  GameManager.Instance.level3 = 2;
                CONTINUE_LEVEL(1);

            }
            else
            {
                StartCoroutine(WaitForLevelComplete());
            }
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 4)
        {
            if(GameManager.Instance.level4 == 0)
            {
                Vector3 pos =new Vector3(520.23f,-2.65f,-313.67f);
                Vector3 rot =new Vector3(0f,0.8500027f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                GameManager.Instance.level4 = 1;
                CONTINUE_LEVEL(1);
            }
            else if(GameManager.Instance.level4 == 1)
            {
                Vector3 pos =new Vector3(446.32f,-2.65f,-308.24f);
                Vector3 rot =new Vector3(0f,90f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                GameManager.Instance.level4 = 2;
                CONTINUE_LEVEL(1);

            }
            else
            {
                StartCoroutine(WaitForLevelComplete());
            }
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            if (GameManager.Instance.level7 == 0)
            {
                GameManager.Instance.level7 = 1;

                Vector3 pos =new Vector3(203.81f,-2.65f,-671.81f);
                Vector3 rot =new Vector3(0f,90f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                CONTINUE_LEVEL(1);
            }
            else if (GameManager.Instance.level7 == 1)
            {
                GameManager.Instance.level7 = 2;

                Vector3 pos =new Vector3(196.38f,-2.65f,-84.65f);
                Vector3 rot =new Vector3(0f,0f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                CONTINUE_LEVEL(1);
            }
            else
            {
                StartCoroutine(WaitForLevelComplete());
            }
            Debug.Log(GameManager.Instance.level7);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 8)
        {
            if (GameManager.Instance.level8 == 0)
            {
                GameManager.Instance.level8 = 1;

                Vector3 pos =new Vector3(476.26f,-2.65f,-703.28f);
                Vector3 rot =new Vector3(0f,0f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                CONTINUE_LEVEL(1);
            }
            else if (GameManager.Instance.level8 == 1)
            {
                GameManager.Instance.level8 = 2;

                Vector3 pos =new Vector3(259.85f,-2.65f,-744.61f);
                Vector3 rot =new Vector3(0f,180f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                CONTINUE_LEVEL(1);
            }
            else if (GameManager.Instance.level8 == 2)
            {
                GameManager.Instance.level8 = 3;

                Vector3 pos =new Vector3(112.04f,-2.65f,-129.99f);
                Vector3 rot =new Vector3(0f,180f,0f);
                GameManager.Instance.pos1 = pos;
                GameManager.Instance.rot1 = rot;
                CONTINUE_LEVEL(1);
            }
            else
            {
                // ANIMM is set only on the final arrival for levelConditions 8, just before
                // completion.
                GameManager.Instance.ANIMM = true;
                StartCoroutine(WaitForLevelComplete());
            }
            Debug.Log("how many times :::" + GameManager.Instance.level8);
        }
        else
        {
            StartCoroutine(WaitForLevelComplete());
        }
    }
	
	IEnumerator WaitForLevelComplete()
	{
        main_player.GetComponent<Rigidbody>().isKinematic = true;
        // Level advances by one only when levelConditions equals it and it lies in 1 to 7; Level 5
        // becomes 6, Level 8 stays 8.
        if (PlayerPrefs.GetInt("levelConditions")==PlayerPrefs.GetInt("Level") && (PlayerPrefs.GetInt("Level") >= 1 && PlayerPrefs.GetInt("Level") <= 7))
		{
			print("L"+PlayerPrefs.GetInt("Level"));
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level")+1); //levelReaching plus 1

            
           
			
		}
		
		yield return new WaitForSeconds(0.5f);
		GameManager.Instance.win=true;
		GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
	    GameObject.Find("bar").GetComponent<tk2dClippedSprite>().color=new Color(1f,1f,1f,0f);
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().ColorChangeToZero();
		yield return new WaitForSeconds(0.5f);        
        print(GameManager.Instance.next_stop);
		// GAME_OVER_ONCE is set here and not cleared in this class, so later calls skip the panel
		// coroutine while it stays true.
		if(!GameManager.Instance.GAME_OVER_ONCE)
		{
			GameManager.Instance.GAME_OVER_ONCE=true;
			StartCoroutine(Last_point_couroutine());
		}
		
	}
	IEnumerator Last_point_couroutine()
	{
		// Waits twelve seconds after the completion steps before clearing the totals and showing
		// the end panel.
		yield return new WaitForSeconds(12f);
		GameManager.Instance.filling=0f;
		GameManager.Instance.barCount=0;
		GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
	    GameObject.Find("bar").GetComponent<tk2dClippedSprite>().color=new Color(1f,1f,1f,0f);
		// levelConditions 8 shows the Win panel, any other value the LevelComplete panel.
		if(PlayerPrefs.GetInt("levelConditions")==8)
		{
			iTween.MoveTo(GameObject.Find("Win"),iTween.Hash("x",0F,"y",0f,"time",1f,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("LevelComplete"),iTween.Hash("x",0F,"y",0f,"time",1f,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		}
        GameObject.Find("ARROW__").SetActive(false);
	}
	
	private void  CONTINUE_LEVEL(int stop)
	{
        // Turns counting off so tires leaving this trigger don't change the totals until
        // Refresh_ON re-arms it.
        Script_On = false;
      GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().CONTINUE_LEVEL_REF(stop);
	}
	
}
