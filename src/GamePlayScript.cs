using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level controller on "0_GAME_CONTROLLER": holds the level's vehicle and runs the crash, pause,
/// fade, extra-stop and level-passed steps that the other scripts call.
/// </summary>
public class GamePlayScript : MonoBehaviour {
	public GameObject MAIN_PLAYER;
	/// <summary>
	/// Kept at Start, since Find no longer sees the touch controls once they are hidden.
	/// </summary>
	GameObject rccCanvas;
	Vector3 startPos;
	Quaternion startRot;

	void Start () {
		rccCanvas=GameObject.Find("RCCCanvas");
		startPos=MAIN_PLAYER.transform.position;
		startRot=MAIN_PLAYER.transform.rotation;
	}

	public void CRASH_OBJ(string objectName,string tagName,GameObject obj)
	{
		GameObject.Find("DEC _dont del").GetComponent<dec>().toDO(objectName,tagName,obj);
	}

	/// <summary>
	/// Driving input off; the Rigidbody is left to the caller.
	/// </summary>
	public void STR_OFFF()
	{
		if(MAIN_PLAYER.GetComponent<BikeControl>())
		{
			MAIN_PLAYER.GetComponent<BikeControl>().activeControl=false;
		}
	}

	/// <summary>
	/// The touch controls fade out.
	/// </summary>
	public void ColorChangeToZero()
	{
		if(rccCanvas)
		{
			foreach(Image image in rccCanvas.GetComponentsInChildren<Image>())
			{
				image.color=new Color(image.color.r,image.color.g,image.color.b,0f);
			}
		}
	}

	public void btnPause_forLevel()
	{
		if(rccCanvas)
		{
			rccCanvas.SetActive(false);
		}
		GameManager.Instance.B_PAUSE=true;
	}

	public void btnResume_forLevel()
	{
		if(rccCanvas)
		{
			rccCanvas.SetActive(true);
		}
		GameManager.Instance.B_PAUSE=false;
	}

	/// <summary>
	/// The screen goes dark for one second.
	/// </summary>
	public void start_fading()
	{
		GameManager.Instance.FadeProcess=true;
		GameObject.Find("Fade").GetComponent<tk2dSprite>().color=new Color(0f,0f,0f,1f);
		Invoke("end_fading",1f);
	}

	void end_fading()
	{
		GameObject.Find("Fade").GetComponent<tk2dSprite>().color=new Color(0f,0f,0f,0f);
		GameManager.Instance.FadeProcess=false;
	}

	/// <summary>
	/// Moves the parking spot to the next stop that BarFillingScript_point stored in pos1 and rot1,
	/// and lets the vehicle drive there.
	/// </summary>
	public void CONTINUE_LEVEL_REF(int stop)
	{
		BarFillingScript_point spot=FindObjectOfType<BarFillingScript_point>();
		spot.transform.position=GameManager.Instance.pos1;
		spot.transform.rotation=Quaternion.Euler(GameManager.Instance.rot1);
		GameManager.Instance.next_stop+=stop;
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
		spot.Refresh_ON();
	}

	/// <summary>
	/// Once per level: progress rises as in BarFillingScript_point, by world, and LevelComplete (Win
	/// on level 8) comes in.
	/// </summary>
	public void LEVEL_PASSED()
	{
		if(GameManager.Instance.GAME_OVER_ONCE)
		{
			return;
		}
		GameManager.Instance.GAME_OVER_ONCE=true;
		string progress=GameManager.Instance.World_no==1 ? "Level" : "Level2";
		int level=PlayerPrefs.GetInt(progress);
		if(PlayerPrefs.GetInt("levelConditions")==level && level>=1 && level<=7)
		{
			PlayerPrefs.SetInt(progress,level+1);
		}
		GameManager.Instance.win=true;
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
		ColorChangeToZero();
		string panel=PlayerPrefs.GetInt("levelConditions")==8 ? "Win" : "LevelComplete";
		iTween.MoveTo(GameObject.Find(panel),iTween.Hash("x",0F,"y",0f,"time",1f,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
	}

	public void GAME_OVER()
	{
		GameObject.Find("DEC _dont del").GetComponent<dec>().HandleGameOverCollision(transform.name,transform.tag,MAIN_PLAYER);
	}

	public void GAME_OVER_crashed()
	{
		GAME_OVER();
	}

	/// <summary>
	/// Puts the vehicle back where the level started it, for the level 8 reload pass.
	/// </summary>
	public void init_Game()
	{
		MAIN_PLAYER.transform.position=startPos;
		MAIN_PLAYER.transform.rotation=startRot;
		GameManager.Instance.win=false;
		GameManager.Instance.gameover=false;
		GameManager.Instance.GAME_OVER_ONCE=false;
	}

	public void btnOk()
	{
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
		if(MAIN_PLAYER.GetComponent<BikeControl>())
		{
			MAIN_PLAYER.GetComponent<BikeControl>().activeControl=true;
		}
	}

	/// <summary>
	/// The roller stage: ROLLER is driven along the level's checkpoint route.
	/// </summary>
	public void ROLLER_init()
	{
		MAIN_PLAYER=GameObject.Find("ROLLER");
		FindObjectOfType<Locations_move_script_with_packages>().WHEN_I_SAY();
	}
}
