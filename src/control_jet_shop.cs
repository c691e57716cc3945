using UnityEngine;

/**

Responsible for controlling selection of jetskiers.

**/

public class control_jet_shop : MonoBehaviour {

	private float face_x; 
	private float face_x2; 
	private float face_main;
	private Color tempColor;
	
	// Material of HUD shutters.
	public Material[] faces = new Material[5];
	
	// These are icons used to represent attributes of the Jetskis.
	public GameObject acc, top, handl, locker, purchaser, nexter, backer;
	
	// Current traverse count, used to cycle Jetski models.
	private int traverse = 0;
	
	// Distance Jetski is fired when sawn.
	public float offset;
	
	// Object to slide out. Not used anymore.
	public GameObject slider;
	
	// Temporary player icon, to store current stage icon.
	public GameObject tmp_player;
	// Private instance of prefs to handle preference data.
	prefs1 obj = new prefs1();

	// Attributes of the Jetski
	int i_acc, i_top, i_handling;
	
	/// <summary>
	/// Parks all five jetskis at local y 60, then shows jetski i. i must be 1 to 5, since move(1)
	/// adds one to i-1.
	/// </summary>
	public void bound(int i)
	{
		for (int a = 1; a<6; a++)
		{
			Vector3 tmp= GameObject.Find("jet"+a).transform.localPosition;
			GameObject.Find("jet"+a).transform.localPosition = new Vector3(tmp.x, 60, tmp.z);	
		}
		
		traverse = i-1;
		move(1);		
			
	}

	// Initialize shop Jetski selection.
	void Start1()
	{
		
		 iTween.MoveTo(GameObject.Find("Pivot"), iTween.Hash("x", -0.94f, "y", -0.10f, "z", 0, "time", 1f, "isLocal", true, "easetype", iTween.EaseType.linear));
		
		 // Set one below the saved jetski so move(1) steps back onto it. For example, a saved 3
		 // gives 2, then 3.
		 traverse = GameManager.Instance.Jet_Ski_no-1;
		 move(1);		
		
	}
	
	public void Awake1()
	{
		Start1();
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/**

Bring in Jetski specified, with parameters specified by parameter.
1 - Move left.
2 - Move right.

**/
	
	private void move(int id)
	{
		
		// Id 1 steps up to at most 5 and id 2 steps down to at least 1. At either end the current
		// jetski is brought in again.
		if (id==1 && traverse<=4)
		{
			
			
			traverse++;
		}
		else if (id==2 && traverse>1)
		{
			traverse--;
			
		}
		
		// tmp_player must already be set, since its position is read here. The outgoing jetski
		// rises 50 units.
		iTween.MoveTo(tmp_player, iTween.Hash("y", tmp_player.transform.position.y+50,  "time", 1f, "easetype", iTween.EaseType.linear));
			
		
		tmp_player = GameObject.Find("jet"+traverse);
		iTween.MoveTo(tmp_player, iTween.Hash("position", GameObject.Find("jetski_stage").transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
		
		
		GameManager.Instance.Jet_Ski_no = traverse;
		setSpecs();
		check_locker();
		
		// Both arrows are shown first, then the one past the first or last jetski is hidden.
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
	
	
	/**

Check to see if Jetski has already been purchased.

**/
	

	public void check_locker()
	{
		if (obj.check_jetski_locked(traverse))
		{
			
			locker.SetActive(true);
			purchaser.SetActive(true);
			// Next and back stay hidden while the jetski is locked, so the player cannot move on
			// with it.
			nexter.SetActive(false);
			 backer.SetActive(false);
			 if (traverse==2)
			 panel_purchase.cash=500;
			 if (traverse==3)
			 panel_purchase.cash=1500;
			 if (traverse==4)
			 panel_purchase.cash=3000;
			 if (traverse==5)
			 panel_purchase.cash=5000;
			 
			 // These static fields tell the purchase panel which jetski and price to offer.
			 panel_purchase.jestski = traverse;
			 panel_purchase.world = false;
			 
		}	
		else
		{
			locker.SetActive(false);
			purchaser.SetActive(false);
			nexter.SetActive(true);
			 backer.SetActive(true);
		}
	}
	
	/**

Set attributes for Jetski

**/
	
	void setSpecs()
	{
		if (traverse==1)
		{
			i_acc = 4;
			i_top = 4;
			i_handling = 4;	
		}
		else if (traverse==2)
		{
			i_acc = 5;
			i_top = 6;
			i_handling = 5;	
		}
		else if (traverse==3)
		{
			i_acc = 7;
			i_top = 7;
			i_handling = 6;	
		}
		else if (traverse==4)
		{
			i_acc = 7;
			i_top = 8;
			i_handling = 7;	
		}
		else if (traverse==5)
		{
			i_acc = 8;
			i_top = 10;
			i_handling =6;	
		}
		
		// Stats are out of 10, so a value of 6 clips the bar to 0.6 of its width.
		acc.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,i_acc/10f,1);
		top.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,i_top/10f,1);
		handl.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,i_handling/10f,1);
		
		GameManager.Instance.acceleration = i_acc;
		GameManager.Instance.topSpeed = i_top;
		GameManager.Instance.handling = i_handling;
	}

	/**

Selection done. Bring up HUD and load level to play specified.

**/
	
	private void nextThing()
	{
		// The jetski index is stored as Character_no.
		GameManager.Instance.Character_no = traverse;
		GameObject.Find("tk2dCamera").transform.FindChild("Main").gameObject.SetActive(true);
		GameObject.Find("tk2dCamera").transform.FindChild("contrr1").gameObject.SetActive(false);		
	}
	
	/**

Purchase Jetski. Bring up purchase panel.

**/
		
	private void B_purchase()
	{
		GameObject.Find("panel_purchase").GetComponent<panel_purchase>().init1();
		GameObject.Find("panel_purchase").GetComponent<panel_purchase>().down();
	}
}
