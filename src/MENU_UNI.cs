/*
 * Runs the main menu as a row of pages. Start makes sure "Level" is at least 1, with first-run
 * setup when it was unset. It shows the daily-reward panel (child 0) when the date differs from
 * the stored "Day", resumes music at the saved time and steps to the first page. move changes the
 * page number, activates one of Menu1 to Menu3 and calls its Awake1. The reward flow runs from
 * adButton through HasConnection to a Unity ad. ResultCallback then adds 200 to "cns", and here
 * records the day.
 */
using UnityEngine;
using System.Collections;
using System;

public class MENU_UNI : MonoBehaviour {

	public GameObject nexter;
	public GameObject backer;
	public AudioSource BGS;

	public GameObject showCam;
	
	private DateTime dt;
	/// <summary>
	/// Start leaves this at 0, or at 2 when returning from a level. move(1) adds one, so the menu
	/// opens on page 1, or on page 3 (levels) after a level.
	/// </summary>
	private int traverse;
	public float offset;
	public GameObject slider;
	public GameObject tmp_player;
	void Start () {
		
		if(PlayerPrefs.GetInt("Level")==0)
		{
			PlayerPrefs.SetInt("Level",1);
			new prefs1().setFIRST();
		}
		dt=System.DateTime.Now;
		print(dt.Day);
		// The stored day counts whole days since the calendar's start, so the reward opens again
		// on every new date.
		if((dt-DateTime.MinValue).Days!=PlayerPrefs.GetInt("Day"))
		{
			
			PlayerPrefs.SetInt("DayBool",0);
			transform.GetChild(0).gameObject.SetActive(true);
			
		}
		else
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}
		// Together with Update saving BGS.time every frame, this carries the music position across
		// scene loads.
		BGS.time=GameManager.Instance.time1_audio;
		if(GameManager.Instance.fromLevelToSelection)
		{
			traverse=2;
		}
		move(1);
	}
	/// <summary>
	/// Setting 1 and then calling move(1) always lands on page 2, the Menu2 shop.
	/// </summary>
	public void bound(int i)
	{
		
		traverse=1;
		move(1);
		GameObject.Find("Menu2").GetComponent<control_jet_shop>().bound(i);
		
	}
	
	void adButton()
	{
		StartCoroutine(HasConnection());
	}
	
	public bool HasConnection2()
	{
		
		
		WWW www = new WWW("http://www.google.com");
		
		
		// The request is checked right after it is created, with no yield. The method returns true
		// only if it has already finished with bytes.
		if (www.isDone&& www.bytesDownloaded > 0) {
			
			GameObject.Find("tk2dCamera").transform.GetChild(0).gameObject.SetActive(true);
			print("done");
			return true;
		} else if (www.isDone && www.bytesDownloaded == 0) {
			//No Internet Connection
			print("no connection");
			return false;
		} else {
			return false;
		}
	}
	void here()
	{
		// Storing today's day count keeps Start from showing the reward panel again until the date
		// changes.
		PlayerPrefs.SetInt("Day",(dt-DateTime.MinValue).Days);
		PlayerPrefs.SetInt("DayBool",1);
		
		transform.GetChild(0).gameObject.SetActive(false);
	}
	void ResultCallback(UnityEngine.Advertisements.ShowResult result)
	{
		if (result == UnityEngine.Advertisements.ShowResult.Finished) {
			// Coins are added only when the ad finishes. A skipped or failed ad gives nothing.
			int i = PlayerPrefs.GetInt ("cns")+200;
			PlayerPrefs.SetInt ("cns",i);
			Debug.Log ("award given. Result was :: " + result); 
			here ();
		} else {
			Debug.Log ("No award given. Result was :: " + result); 
		}
	}
	IEnumerator HasConnection()
	{
		
		
		WWW www = new WWW("http://www.google.com");
		// Yields until the request completes, so the isDone checks below see the final result.
		yield return www; //wait for the page to load
		
		if (www.isDone&& www.bytesDownloaded > 0) {
			
			print("done");
			if (UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
				options.resultCallback += ResultCallback;
				TsAdsManager.ShowUnityAd(options);
			}	
		}if (www.isDone && www.bytesDownloaded == 0) {
			//No Internet Connection
			print("no connection");
		}
		
	}
	
	
	void Update () {
		
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
		GameManager.Instance.time1_audio=BGS.time;
		
	}
	void all_false_except(int x)
	{
		// The loop covers only Menu1 to Menu3, so all_false_except(4) turns all three off.
		for(int i=1;i<4;i++)
		{
			if(i!=x)
			{
				transform.FindChild ("Menu"+i).gameObject.SetActive(false);
			}else
			{
				transform.FindChild ("Menu"+i).gameObject.SetActive(true);
			}
		}
		
	}
	
	void move(int id)
	{
		
		// Each move hides showCam first, and only page 3 turns it back on.
		showCam.SetActive(false);
		// Stepping forward stops at 5 and stepping back stops at 1. Pages 4 and 5 match no branch,
		// so they only hide showCam.
		if(id==1 && traverse<=4)
		{
			traverse++;
		}
		else if(id==2 && traverse>1)
		{
			traverse--;
		}
		print(1);
		
		if(traverse==1)
		{
			all_false_except(1);
			transform.FindChild ("Menu1").GetComponent<control_selection>().Awake1();
			nexter.SetActive(true);
			backer.SetActive(false);
			
		}
		else if(traverse==2)
		{
			all_false_except(2);
			transform.FindChild ("Menu2").GetComponent<control_bt>().Awake1();
			
			nexter.SetActive(true);
			backer.SetActive(true);
			
			GameManager.Instance.fromLevelToSelection=false;
		}
		else if(traverse==22)
		{
			iTween.MoveTo(GameObject.Find("char"+GameManager.Instance.Character_no),iTween.Hash("y",50,"time",1f,"easetype",iTween.EaseType.linear));
			all_false_except(2);
			
			transform.FindChild ("Menu2").GetComponent<control_jet_shop>().Awake1();
			
			nexter.SetActive(true);
			backer.SetActive(true);
			
		}
		else if(traverse==33)
		{
			all_false_except(3);
			transform.FindChild ("Menu3").GetComponent<control_worlds>().Awake1();
			nexter.SetActive(false);
			backer.SetActive(true);
		}
		else if(traverse==3)
		{
			showCam.SetActive(true);
			all_false_except(3);
			transform.FindChild ("Menu3").GetComponent<LevelsScript>().Awake1();
			nexter.SetActive(false);
			backer.SetActive(true);
			
			nexter.SetActive(false);
		}
	}
	public void traverse4()
	{
		nexter.SetActive(false);
		traverse=4;
		all_false_except(4);
		transform.FindChild ("Menu3").GetComponent<LevelsScript>().Awake1();
		nexter.SetActive(false);
		backer.SetActive(true);
	}
}
