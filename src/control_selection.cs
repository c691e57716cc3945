using UnityEngine;

/**
Selection control of cars.
**/


public class control_selection : MonoBehaviour {
	// Variables to do color stuff.
	private float face_main;
	private Color tempColor;
	
	// Current count of cars, used to cycle cars.
	private int traverse = 0;
	
	// Distance icon model is fired at when sawn off.
	public float offset;

	// Used for preview, cancelled out.
	public GameObject slider;
	
	// Temporary icon screen.
	public GameObject tmp_player;
	
	// Actual car icon.
	private GameObject tmpy;
	
	// Name of current icon.
	private string namex;
	
	// Material for HUD faces.
	public Material[] faces = new Material[5];
	
	/**

Initialize.

**/	
	
	void Start1()
	{
		iTween.MoveTo(GameObject.Find("Pivot"), iTween.Hash("x", 0, "y", -0.31, "z", 0, "time", 1f, "isLocal", true, "easetype", iTween.EaseType.linear));
		 
		 GameObject.Find("Cylinder_STAGE").AddComponent<LoopRotateZee>();
		 GameObject.Find("Cylinder_STAGE").GetComponent<LoopRotateZee>().speed=15;
		 
		 GameObject.Find("RCCMainCamera1").GetComponent<RCC_CameraOrbit1>().distance =5.4f;
		 
		 // Set one below the saved car so move(1) steps back onto it.
		 traverse = GameManager.Instance.CAR_no-1;
		 move(1);		
		
	}
	
	public void Awake1()
	{
		Start1();
	}
	
	
	
	private void changeColr()
	{
		// The flag is set before tinting, so only the first car shown tints its HUD material.
		// Later car changes leave the colours alone.
		if (!GameManager.Instance.game_color_init)
		{
			GameManager.Instance.game_color_init=true;
			
			///Method add seperate HUD color for car
			if (traverse==1)
			{
				// faces is indexed from 0, so car 1 tints faces[0]. Changing a shared Material's
				// color affects every renderer that uses it.
				faces[traverse-1].color = Color.cyan;
			}
			if (traverse==2)
			{
				faces[traverse-1].color = Color.green;
			}
			
			if (traverse==3)
			{
				faces[traverse-1].color = Color.yellow;
			}
			if (traverse==4)
			{
				faces[traverse-1].color = Color.black;
			}
			if (traverse==5)
			{
				faces[traverse-1].color = Color.grey;
			}
			
		}
	}
	
	/**

Bring in car specified, with parameters specified by parameter.
1 - Move left.
2 - Move right.

**/
	
	private void move(int id)
	{
		bool con = false;
		// con stays false at either end, so no car is animated and only the arrows are refreshed.
		if (id==1 && traverse<=4)
		{
			
			
			traverse++;
			con = true;
		}
		else if (id==2 && traverse>1)
		{
			traverse--;
			con = true;
			
		}
		
		if (con)
		{
				
		// tmp_player can be null before any car has been staged. The check skips the lift in that
		// case.
		if (tmp_player!=null)
		{
		// iTween calls consta1, and later consta2, on this gameObject when each move finishes.
		iTween.MoveTo(tmp_player, iTween.Hash("y", tmp_player.transform.position.y+50, "time", 1f, "easetype", iTween.EaseType.linear, 
		  "oncomplete", "consta1","oncompletetarget", this.gameObject));
		}
						
		changeColr();
			
		
		tmp_player = GameObject.Find("CAR"+traverse);
		iTween.MoveTo(tmp_player, iTween.Hash("position", GameObject.Find("Stage").transform.position, "time", 0.6f, "easetype", iTween.EaseType.linear,
		 "oncomplete","consta2", "oncompletetarget", this.gameObject));
		
		GameManager.Instance.CAR_no = traverse;
		}
		
		gameObject.transform.FindChild("left").gameObject.SetActive(true);
		gameObject.transform.FindChild("right").gameObject.SetActive(true);
		if (traverse==5)
		{
			gameObject.transform.FindChild("right").gameObject.SetActive(false);
			
					
		}
		else if (traverse==1)
		{
			gameObject.transform.FindChild("left").gameObject.SetActive(false);

			
		}
			
		
	}
	
	private void nextThing()
	{
		GameManager.Instance.CAR_no = traverse;
		GameObject.Find("tk2dCamera").transform.FindChild("Main").gameObject.SetActive(true);
		GameObject.Find("tk2dCamera").transform.FindChild("contrr1").gameObject.SetActive(false);		
	}
}
