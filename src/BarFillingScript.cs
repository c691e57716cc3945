/*
 * Fills a shared progress bar as four trigger colliders, Col1 to Col4, each touch an object named
 * DeliveryPoint. When all four are in, it either ends the level or reloads it. Each Col instance
 * adds or removes one barCount and a quarter of GameManager.filling on trigger enter and exit. The
 * shared totals therefore reach 4 and 1.0 when every collider is inside. Every instance redraws
 * the bar from filling each frame. Only the instance with uniqueScript set watches for barCount 4
 * and runs the coroutines below.
 */
using UnityEngine;
using System.Collections;

public class BarFillingScript : MonoBehaviour {
	public bool uniqueScript=false;
	int intx;
	bool onetime=false;
	bool twotime=false;
	bool threetime=false;
	bool fourtime=false;
	bool firstTime=false;
	public GameObject ckck;
	
	// Use this for initialization
	void Start () {
		print ("jata hai ?");
		// Every instance resets the shared totals on Start, so the bar begins empty whichever
		// collider starts first.
		GameManager.Instance.filling=0f;
		GameManager.Instance.barCount=0;
		  
	}
	
	void OnTriggerEnter(Collider other) {
		
				print(this.gameObject.transform.name);
		if(this.gameObject.transform==ckck)
		{
			print("haha");
		}
				if(other.transform.name=="DeliveryPoint")
				{
					GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
						// Each instance only matches its own name, so it uses one of the four
						// flags; the flag keeps a repeated enter from counting twice.
						if(this.gameObject.transform.name=="Col1" && !onetime)
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							onetime=true;
						}
						if(this.gameObject.transform.name=="Col2" && !twotime)
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							twotime=true;
						}
						if(this.gameObject.transform.name=="Col3" && !threetime)
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							threetime=true;
						}
						if(this.gameObject.transform.name=="Col4" && !fourtime)
						{
							GameManager.Instance.barCount++;
							GameManager.Instance.filling=GameManager.Instance.filling+0.25f;
							fourtime=true;
						}
				}
		
	}
	
	
	void OnTriggerExit(Collider other) {
		
				if(other.transform.name=="DeliveryPoint")
				{
						// The matching flag must be set, so an exit without an earlier counted
						// enter leaves barCount and filling unchanged.
						if(this.gameObject.transform.name=="Col1" && onetime)
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							onetime=false;
						}
						if(this.gameObject.transform.name=="Col2" && twotime)
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							twotime=false;
						}
						if(this.gameObject.transform.name=="Col3" && threetime)
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							threetime=false;
						}
						if(this.gameObject.transform.name=="Col4" && fourtime)
						{
							GameManager.Instance.barCount--;
							GameManager.Instance.filling=GameManager.Instance.filling-0.25f;
							fourtime=false;
						}
				
						// The background is hidden only when no collider is still counted as
						// inside.
						if(GameManager.Instance.barCount==0)
						{
							GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
						}
				}
		
	}
	
	void Update()
	{
		// filling is used directly as the clip width, so 0.25 per collider gives widths 0.25, 0.5,
		// 0.75 and 1.0 as one to four colliders enter.
		GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0f,0f,GameManager.Instance.filling,1f);
		if(uniqueScript)
		{
			if(GameManager.Instance.barCount==4 && !firstTime )
			{
				// Makes the truck's Rigidbody kinematic so physics stops moving it once all four
				// colliders are inside.
				GameObject.Find("zeeTruck").GetComponent<Rigidbody>().isKinematic=true;
				// The completion path runs unless endLevelLoadContainer is set and levelConditions
				// is 8; in that case the totals are cleared and the game is reset behind the
				// loading screen instead.
				if(!GameManager.Instance.endLevelLoadContainer || PlayerPrefs.GetInt("levelConditions")!=8)
				{
					StartCoroutine(WaitForLevelComplete());
					firstTime=true;
				}
				else
				{
					// barCount is back to 0 here, so the barCount == 4 test fails next frame even
					// though firstTime stays false.
					GameManager.Instance.barCount=0;
					GameManager.Instance.filling=0f;
					GameObject.Find("0 GAME CONTR").GetComponent<GamePlayScript>().init_Game();
					iTween.MoveTo(GameObject.Find("Loading"),iTween.Hash("x",0f,"y",0f,"time",0.1f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.easeOutElastic));
						GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
						GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0f,0f,GameManager.Instance.filling,1f);
						
						print ("this is the ....");
						onetime=false;
						twotime=false;
						threetime=false;
						fourtime=false;
						firstTime=false;
						iTween.ScaleTo(GameObject.Find("loadingBar"),iTween.Hash("x",1.32f,"time",2f,"delay",0.1f,"easetype",iTween.EaseType.linear));
						StartCoroutine(sim1());
					
				}
			}
		}
	}
	IEnumerator sim1()
	{
		yield return new WaitForSeconds(2);
		GameManager.Instance.endLevelLoadContainer=false;
		iTween.MoveTo(GameObject.Find("Loading"),iTween.Hash("x",10f,"y",10f,"time",0.1f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.2f);
					onetime=false;
						twotime=false;
						threetime=false;
						fourtime=false;
						firstTime=false;
		GameObject.Find("0 GAME CONTR").GetComponent<GamePlayScript>().btnOk();
		// Clears the flags on every Col1 to Col4 instance, not only this one; private fields of
		// other instances of the same class are reachable here.
		for(int i=1;i<5;i++)
		{
			GameObject.Find("Col"+i).GetComponent<BarFillingScript>().onetime=false;
			GameObject.Find("Col"+i).GetComponent<BarFillingScript>().twotime=false;
			GameObject.Find("Col"+i).GetComponent<BarFillingScript>().threetime=false;
			GameObject.Find("Col"+i).GetComponent<BarFillingScript>().fourtime=false;
		}
		
	}
	
	
	IEnumerator WaitForLevelComplete()
	{
		// Advances the saved Level by one only when levelConditions equals it and it is between 1
		// and 7; for example Level 3 becomes 4, while Level 8 is left alone.
		if(PlayerPrefs.GetInt("levelConditions")==PlayerPrefs.GetInt("Level"))
		{
			if(PlayerPrefs.GetInt("Level")==1)
			{
				print("L1");
				PlayerPrefs.SetInt("Level",2);
				
			}
			else if(PlayerPrefs.GetInt("Level")==2)
			{
				print("L2");
				PlayerPrefs.SetInt("Level",3);
				
			}
			else if(PlayerPrefs.GetInt("Level")==3)
			{
				print("L3");
				PlayerPrefs.SetInt("Level",4);
				
			}
			else if(PlayerPrefs.GetInt("Level")==4)
			{
				print("L4");
				PlayerPrefs.SetInt("Level",5);
				
			}
			else if(PlayerPrefs.GetInt("Level")==5)
			{
				print("L5");
				PlayerPrefs.SetInt("Level",6);
				
			}
			else if(PlayerPrefs.GetInt("Level")==6)
			{
				print("L6");
				PlayerPrefs.SetInt("Level",7);
				
			}
			else if(PlayerPrefs.GetInt("Level")==7)
			{
				print("L7");
				PlayerPrefs.SetInt("Level",8);
				
			}	
		}
		yield return new WaitForSeconds(0.5f);
		GameManager.Instance.win=true;
		GameObject.Find("BgBar").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
	    GameObject.Find("bar").GetComponent<tk2dClippedSprite>().color=new Color(1f,1f,1f,0f);
		GameObject.Find("0 GAME CONTR").GetComponent<GamePlayScript>().ColorChangeToZero();
		yield return new WaitForSeconds(0.5f);
		// levelConditions 8 slides in the Win panel, any other value the LevelComplete panel, both
		// to local position 0,0 after a half-second delay.
		if(PlayerPrefs.GetInt("levelConditions")==8)
		{
			iTween.MoveTo(GameObject.Find("Win"),iTween.Hash("x",0F,"y",0f,"time",1f,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("LevelComplete"),iTween.Hash("x",0F,"y",0f,"time",1f,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		}
	}
	
	
}
