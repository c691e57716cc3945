/*
 * Runs a level-selection screen. Awake1 sets the stored "Level" to 1 when it is unset in world 1,
 * and Start1 rebuilds the car preview and shows level 1, or the last played level when coming back
 * from a level. move steps through levels 1 to 8, updating the label, story text and scene sprite,
 * and it shows a lock above the stored "Level". play and btnPlay save the chosen level as
 * "levelConditions" and start sim1. sim1 loads the next scene asynchronously, while bar_round and
 * ins1 call each other to fill the progress bar.
 */
using UnityEngine;
using System.Collections;

public class LevelsScript2 : MonoBehaviour
{
	public GameObject loadingMenu;
	private bool btnPress;
	/// <summary>
	/// This array is built in Start, and move indexes it with traverse-1. Start must therefore run
	/// before the first move.
	/// </summary>
	private string[] array_s;
	public tk2dTextMesh story;
	private float x_;
	private string str1="DRIVE TO FUEL STATION AND PARK CAR ON FUELING SPOT.";
	private string str2="PARK THE CAR IN THE SERVICE STATION FOR WASHING.";
	private string str3="DRIVE THE CAR AND PARK IT IN THE GARAGE FOR OIL CHANGE.";
	
	private string str4="PARK THE CAR IN THE SHOW ROOM.";
	private string str5="DRIVE AND PARK CAR IN THE SERVICE STATION WITH PRECISION.";
	private string str6="PARK THE CAR IN THE FUEL STATION WITH PERFECTION.";
	private string str7="PARK THE CAR IN THE IMPOSSIBLE PARKING LOT.";
	private string str8="DRIVE AND PARK CAR IN THE SHOW ROOM.";
	
	/// <summary>
	/// This is the 1-based level on show. move keeps it between 1 and 8, and play saves it as
	/// "levelConditions".
	/// </summary>
	private int traverse=1;
	public float offset;
	public GameObject slider;
	private int shopJetski=2;
	private bool moved;
	
	private float time=4f;
	private float tempTime;
	private int prc;
	private float counter=1;
	private float countr1=0;
	/// <summary>
	/// sim1 sets this. bar_round and ins1 read Load.progress, so they can only run after sim1 has
	/// assigned it.
	/// </summary>
	private AsyncOperation Load;
	private bool loading=false;
	private float this_angle ;
	GameObject t;
	
	/// <summary>
	/// Entry point called by the menu when this screen is shown; it makes sure level 1 counts as
	/// unlocked, then resets the car preview and level view.
	/// </summary>
	public void Awake1()
	{
		if(GameObject.Find("goRight"))
		{
			GameObject.Find("goRight").SetActive(false);
		}
		if(GameManager.Instance.World_no==1)// FOR LEVELS
		{
			if(PlayerPrefs.GetInt("Level")==0)
			{
				PlayerPrefs.SetInt("Level",1);
			}
		}
		Start1();
	}
	void Start()
	{
		array_s=new string[]{str1,str2,str3,str4,str5,str6,str7,str8};
		
		Debug.Log(PlayerPrefs.GetInt("Level"));
	}
	void getCAR1()
	{
		// Destroy takes effect at the end of the frame, so childCount does not shrink during the
		// loop and every old preview is removed.
		for(int i=0;i<GameObject.Find("CAR_UNI").transform.childCount;i++)
		{
			Destroy(GameObject.Find("CAR_UNI").transform.GetChild(i).gameObject);
		}
		print("+++c   "+GameManager.Instance.CAR_no);
		// The tween on the template car is stopped and its iTween component removed, so the clone
		// made from it carries no animation.
		iTween.Stop(GameObject.Find("CAR"+GameManager.Instance.CAR_no));
		if(GameObject.Find("CAR"+GameManager.Instance.CAR_no).GetComponent<iTween>())
		{
			Destroy(GameObject.Find("CAR"+GameManager.Instance.CAR_no).GetComponent<iTween>());
		}
		// The short delay lets the deferred destroys finish before getcar2 clones the car.
		Invoke("getcar2",0.05f);
	}
	void getcar2()
	{
		// Car numbers start at 1, so CAR_no 3 reads the colour from faces[2].
		GameManager.Instance.CAR_COLORR=GameObject.Find("UNI").transform.FindChild("Menu2").GetComponent<control_bt>().faces[GameManager.Instance.CAR_no-1].color;
		GameObject a= Instantiate(GameObject.Find("CAR"+GameManager.Instance.CAR_no),GameObject.Find("CAR_UNI").transform) as GameObject;
		// The clone is reparented and given a zeroed local position and rotation, so it sits
		// exactly at CAR_UNI's origin.
		a.transform.parent=GameObject.Find("CAR_UNI").transform;
		a.transform.localPosition=Vector3.zero;
		a.transform.localRotation=Quaternion.Euler(Vector3.zero);
	}
	void Start1 () {
		getCAR1();
		GameObject.Find("UNI").GetComponent<MENU_UNI>().nexter.SetActive(false);
		// Starting from 0, move(1) lands on level 1.
		traverse=0;
		move(1);
		if(GameManager.Instance.fromLevelToSelection)
		{
			// When coming back from a level, a stored levelConditions of 5 gives traverse 4, and
			// move(1) then shows level 5.
			traverse=PlayerPrefs.GetInt("levelConditions")-1;
			move(1);
		}
		btnPress=false;
	}
	
	
	void Update () {
		
		// GetKey is true on every frame the key is held, so this loads the scene before the
		// current one in the build order.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
	void btnPlay(int num)
	{
		// btnPress blocks a second start, and only levels up to the stored "Level" can be chosen.
		if(!btnPress && num<=PlayerPrefs.GetInt("Level"))
		{
			btnPress=true;
			PlayerPrefs.SetInt("levelConditions",num);
			iTween.MoveTo(GameObject.Find("Levels"),iTween.Hash("y",-10,"time",1,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("Loading"),iTween.Hash("y",0,"time",0.9f,"delay",0.4f,"easetype",iTween.EaseType.linear));
			StartCoroutine(sim1());
		}
	}
	IEnumerator BAR_1()
	{
		float time=0.01f;
		float val=0.002f;
		
		for(int i=0;i<500;i++)
		{
			x_+=val;
			yield return new WaitForSeconds(time);
			GameObject.Find("loadingBar1").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0,0,x_,1);
		}
	}
	void START_UP()
	{
		
		Vector3 original_pos;
		GameObject go;
		float delay=0;
		for(int i=1;i<5;i++)
		{
			go=GameObject.Find("lve"+i);
			original_pos=GameObject.Find("l"+i).transform.position;
			iTween.MoveTo(go,iTween.Hash("position",original_pos,"time",0.1f,"delay",delay,"easetype",iTween.EaseType.easeOutElastic));
			delay+=0.1f;
		}
	}
	/// <summary>
	/// An id of 1 goes forward and 2 goes back. Other ids, or a step past either end, change
	/// nothing, but the lock is still updated.
	/// </summary>
	void move(int id)
	{
		moved=false;
		if(id==1 && traverse<=7)
		{
			moved=true;
			traverse++;
		}
		else if(id==2 && traverse>1)
		{
			moved=true;
			traverse--;
		}
		if(moved)
		{
			
			GameObject.Find("lvlx").GetComponent<tk2dTextMesh>().text="Level "+traverse;
			story.text=array_s[traverse-1];
			// The scene sprite must be named "Scene N" for level N.
			GameObject.Find("scn").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("scn").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Scene "+traverse));
		}
		// For example, with "Level" 3 and traverse 4, LOCK becomes active.
		if(traverse<=PlayerPrefs.GetInt("Level"))
		{
			transform.FindChild("LOCK").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("LOCK").gameObject.SetActive(true);
		}
	}
	void b_notNow()
	{
		iTween.ScaleTo(GameObject.Find("panel_bound"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"delay",0.0f,"easetype",iTween.EaseType.linear));
	}
	void b_garage()
	{
		// Closes the panel and passes shopJetski (2) to MENU_UNI.bound. That method resets its
		// page to 1, steps to page 2 and calls the shop's bound.
		iTween.ScaleTo(GameObject.Find("panel_bound"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"delay",0.0f,"easetype",iTween.EaseType.linear));
		GameObject.Find("UNI").GetComponent<MENU_UNI>().bound(shopJetski);
	}
	/// <summary>
	/// Works only in world 1. The saved levelConditions is what Start1 reads back on return, and an
	/// AdMob interstitial is shown once loading starts.
	/// </summary>
	public void play()
	{
		if(GameManager.Instance.World_no==1)
		{
			if(!btnPress && traverse<=PlayerPrefs.GetInt("Level"))
			{
				
				transform.parent.GetComponent<MENU_UNI>().showCam.SetActive(false);
				btnPress=true;
				PlayerPrefs.SetInt("levelConditions",traverse);
				iTween.RotateTo(GameObject.Find("Loading"),iTween.Hash("y",0,"time",0.4f,"delay",0.2f,"easetype",iTween.EaseType.linear));
				StartCoroutine(sim1());
				TsAdsManager.ShowAdmobInterstitial();
			}
		}
	}
	void bar_round1()
	{
		if(countr1<361)
		{
			countr1++;
			tempTime=time/360;
			counter--;
			float p=(countr1/360f)*100f;
			prc=(int)(p);
			print(prc);
			GameObject.Find("perc").GetComponent<tk2dTextMesh>().text=prc.ToString()+"%";
			iTween.RotateTo(GameObject.Find("pivotcir"),iTween.Hash("z",counter,"time",tempTime,"isLocal",true,"easetype", iTween.EaseType.linear,"oncomplete","ins","oncompletetarget",this.gameObject));
		}
	}
	
	IEnumerator sim1()
	{
		// The half-second wait overlaps the Loading rotation tween started just before it.
		yield return new WaitForSeconds(0.5f);
		// Loads the scene at the next build index.
		Load= Application.LoadLevelAsync(Application.loadedLevel+1);
		bar_round();
		loading=true;
	}
	
	void ins()
	{
		t=Instantiate(GameObject.Find("circle"),GameObject.Find("circle").transform.position,Quaternion.Euler(Vector3.zero)) as GameObject;
		t.GetComponent<tk2dSprite>().SortingOrder+=1;
		Invoke("bar_round",0.005f);
	}
	/// <summary>
	/// Sets the fill width to the load progress (0 to 1) and polls again 0.05 seconds later. For
	/// example, a progress of 0.45 clips the bar to 45%.
	/// </summary>
	void ins1()
	{
		GameObject.Find("fillIt").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0,0,(Load.progress),1);
		Invoke("bar_round",0.05f);
	}
	void ins2(float angle)
	{
		float segmentAngle=GameObject.Find("rnd (1)").transform.localRotation.z;
		while (segmentAngle > angle) 
		{
			t=Instantiate(GameObject.Find("rnd (1)"),GameObject.Find("rnd (1)").transform.position,GameObject.Find("rnd (1)").transform.rotation) as GameObject;
			segmentAngle-=4;
			
			GameObject.Find("rnd (1)").transform.localRotation=Quaternion.Euler(Vector3.forward*segmentAngle);
		}
		Invoke("bar_round",0.005f);
	}
	
	
	IEnumerator BAR_()
	{
		float time=0.01f;
		float val=0.002f;
		
		for(int i=0;i<500;i++)
		{
			x_+=val;
			yield return new WaitForSeconds(time);
			GameObject.Find("loadingBar1").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0,0,x_,1);
		}
	}
	/// <summary>
	/// Polling stops once the progress reaches 1, when the bar is drawn full.
	/// </summary>
	void bar_round()
	{
		
		if(Load.progress<1)
		{
			ins1();	
		}
		else
		{
			GameObject.Find("fillIt").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0,0,1,1);
		}
		
	}
}
