/*
 * Runs a level-select screen where the player picks a world, steps through levels 1 to 8 with a
 * sliding strip, and starts the chosen level if saved progress has unlocked it. traverse holds the
 * selected level. move changes it and refreshes the number label, the slider position, the arrow
 * buttons and, through checkLocks, the LOCK overlay. checkLocks compares traverse with the world's
 * saved "Level" or "Level2" value. play saves the choice under "levelConditions" and starts sim1,
 * which begins loading the next scene and then polls its progress into a fill image. Music
 * position carries across scenes through GameManager.time1_audio.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelsScript : MonoBehaviour
{
	public AudioSource BGS;

	public GameObject loadingMenu;

	/// <summary>
	/// Set by the first accepted play or btnPlay so repeated taps start only one load; Start1
	/// clears it.
	/// </summary>
	private bool btnPress;

	public tk2dTextMesh story;

	public GameObject collider_1;

	public GameObject canvas_1;

	public GameObject pkg_1;

	public InputField inputField;

	private float x_;

	public float offset;

	public GameObject slider;

	private bool moved;

	public GameObject lefti;

	public GameObject righti;

	public tk2dTextMesh tm;

	/// <summary>
	/// Selected level number; after move it stays within 1..8.
	/// </summary>
	private int traverse = 1;

	public GameObject Slider1;

	public GameObject Slider2;

	public GameObject newSlide;

	private float time = 4f;

	private float counter = 1f;

	private float tempTime;

	private int prc;

	private float countr1;

	public Text text;

	public Image image;

	public GameObject canvas;

	/// <summary>
	/// Assigned in sim1; bar_round_canvas, bar_round and ins1 read it, so they may run only after
	/// sim1 has started the load.
	/// </summary>
	private AsyncOperation Load_;

	private bool loading;

	private float loadPercent;

	private int wholeLoadPercent;

	private float this_angle;

	private GameObject t;

	public GameObject worlds_screen;

	public void Awake1()
	{
		Start1();
	}

	public void OK_name()
	{
		// With empty text nothing happens and the name dialog stays open.
		if (inputField.text != string.Empty)
		{
			GameManager.Instance.entered_player_name = true;
			GameManager.Instance.player_name = inputField.text;
			collider_1.SetActive(false);
			pkg_1.SetActive(false);
			canvas_1.SetActive(false);
		}
	}

	private void Start()
	{
		Time.timeScale = 1f;
		// Resumes music from the position the previous scene stored in time1_audio.
		BGS.time = GameManager.Instance.time1_audio;
		canvas.SetActive(false);
		Debug.Log(PlayerPrefs.GetInt("Level"));
		Start1();
	}

	/// <summary>
	/// traverse is set one below the target so that move(1) both lands on it and refreshes the
	/// label and arrows. For example, "levelConditions" 5 gives 4, and move turns it into 5. A
	/// fresh entry starts at 0, so move gives 1.
	/// </summary>
	private void Start1()
	{
		checkLocks();
		if (GameManager.Instance.fromLevelToSelection)
		{
			print("here--------");
			traverse = PlayerPrefs.GetInt("levelConditions") - 1;
			move(1);
		}
		else
		{
			traverse = 0;
			move(1);
		}
		btnPress = false;
	}

	private void Update()
	{
		// Written every frame so the next scene can resume music from this point.
		GameManager.Instance.time1_audio = BGS.time;
		if (Input.GetKey(KeyCode.Escape))
		{
			// Escape loads the scene one build index back.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

	private void btnPlay(int num)
	{
		// This check uses only the world-1 "Level" key, whatever the current world is.
		if (!btnPress && num <= PlayerPrefs.GetInt("Level"))
		{
			btnPress = true;
			PlayerPrefs.SetInt("levelConditions", num);
			iTween.MoveTo(GameObject.Find("Levels"), iTween.Hash("y", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("Loading"), iTween.Hash("y", 0f, "time", 0.9f, "delay", 0.4f, "easetype", iTween.EaseType.linear));
			StartCoroutine(sim1());
		}
	}

	/// <summary>
	/// Adds 0.002 to x_ on each of 500 steps 0.01 s apart, so the clip width grows by 1.0 over
	/// about 5 s. x_ is shared with BAR_, so running both sums their growth.
	/// </summary>
	private System.Collections.IEnumerator BAR_1()
	{
		float time = 0.01f;
		float val = 0.002f;
		int i = 0;
		while (i < 500)
		{
			x_ += val;
			yield return new WaitForSeconds(time);
			GameObject.Find("loadingBar1").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, x_, 1f);
			i++;
		}
	}

	private void START_UP()
	{
		float delay = 0f;
		// Moves lve1..lve4 onto l1..l4 with delays of 0, 0.1, 0.2 and 0.3 s, giving a staggered
		// entrance.
		for (int i = 1; i < 5; i++)
		{
			GameObject go = GameObject.Find("lve" + i);
			Vector3 position = GameObject.Find("l" + i).transform.position;
			iTween.MoveTo(go, iTween.Hash("position", position, "time", 0.1f, "delay", delay, "easetype", iTween.EaseType.easeOutElastic));
			delay += 0.1f;
		}
	}

	/// <summary>
	/// id 1 steps forward and id 2 steps back. Any other id only refreshes the lock, the slider and
	/// the arrows.
	/// </summary>
	private void move(int id)
	{
		moved = false;
		// Allowing the increment only up to 7 caps traverse at 8.
		if (id == 1 && traverse <= 7)
		{
			moved = true;
			traverse++;
		}
		else if (id == 2 && traverse > 1)
		{
			moved = true;
			traverse--;
		}
		if (moved)
		{
			tm.text = traverse.ToString();
		}
		checkLocks();
		// The slider x is (traverse - 1) * offset. For example, traverse 3 with offset 5 gives 10.
		iTween.MoveTo(slider, iTween.Hash("x", (traverse - 1) * offset, "time", 0.19f, "isLocal", true, "easetype", iTween.EaseType.linear));
		// Both arrows are shown first, then the left one is hidden at level 1 and the right one at
		// level 8.
		lefti.SetActive(true);
		righti.SetActive(true);
		if (traverse == 1)
		{
			lefti.SetActive(false);
		}
		else if (traverse == 8)
		{
			righti.SetActive(false);
		}
	}

	private void checkLocks()
	{
		// World 1 checks the "Level" key and every other world checks "Level2". The LOCK child
		// shows when traverse is beyond that progress.
		if (GameManager.Instance.World_no == 1)
		{
			if (traverse <= PlayerPrefs.GetInt("Level"))
			{
				gameObject.transform.FindChild("LOCK").gameObject.SetActive(false);
			}
			else
			{
				gameObject.transform.FindChild("LOCK").gameObject.SetActive(true);
			}
		}
		else if (traverse <= PlayerPrefs.GetInt("Level2"))
		{
			gameObject.transform.FindChild("LOCK").gameObject.SetActive(false);
		}
		else
		{
			gameObject.transform.FindChild("LOCK").gameObject.SetActive(true);
		}
	}

	private void allone()
	{
		// Stops the tweens on num1..num8 and resets each to unit scale.
		for (int i = 1; i <= 8; i++)
		{
			iTween.Pause(GameObject.Find("num" + i));
			GameObject.Find("num" + i).transform.localScale = Vector3.one * 1f;
		}
	}

	private void b_notNow()
	{
		iTween.ScaleTo(GameObject.Find("panel_bound"), iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "delay", 0f, "easetype", iTween.EaseType.linear));
	}

	public void play()
	{
		// Only worlds 1 and 2 can start a level. Any other World_no leaves play doing nothing.
		if (GameManager.Instance.World_no == 1)
		{
			if (!btnPress && traverse <= PlayerPrefs.GetInt("Level"))
			{
				btnPress = true;
				PlayerPrefs.SetInt("levelConditions", traverse);
				iTween.RotateTo(GameObject.Find("Loading"), iTween.Hash("y", 0f, "time", 0.4f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
				StartCoroutine(sim1());
				TsAdsManager.ShowAdmobInterstitial();
			}
		}
		else if (GameManager.Instance.World_no == 2 && !btnPress && traverse <= PlayerPrefs.GetInt("Level2"))
		{
			btnPress = true;
			PlayerPrefs.SetInt("levelConditions", traverse);
			iTween.RotateTo(GameObject.Find("Loading"), iTween.Hash("y", 0f, "time", 0.4f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
			StartCoroutine(sim1());
			TsAdsManager.ShowAdmobInterstitial();
		}
	}

	private void bar_round1()
	{
		// Each call advances one degree. pivotcir is turned over time/360 seconds (4/360, about
		// 0.011 s), and its oncomplete calls ins, which calls bar_round. Label example: countr1
		// 180 shows 50%.
		if (countr1 < 361f)
		{
			countr1 += 1f;
			tempTime = time / 360f;
			counter -= 1f;
			float num = countr1 / 360f * 100f;
			prc = (int)num;
			print(prc);
			GameObject.Find("perc").GetComponent<tk2dTextMesh>().text = prc + "%";
			iTween.RotateTo(GameObject.Find("pivotcir"), iTween.Hash("z", counter, "time", tempTime, "isLocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "ins", "oncompletetarget", gameObject));
		}
	}

	private System.Collections.IEnumerator sim1()
	{
		// The half-second wait lets the Loading rotation tween play before the scene load starts.
		yield return new WaitForSeconds(0.5f);
		Load_ = Application.LoadLevelAsync(Application.loadedLevel + 1);
		loading = true;
		canvas.SetActive(true);
		// Polls every 0.1 s; nothing here cancels it, so it runs until this scene is replaced.
		InvokeRepeating("bar_round_canvas", 0.1f, 0.1f);
	}

	private void bar_round_canvas()
	{
		// Below 0.95 the fill tracks progress, so 0.5 gives a fill of 0.5 and wholeLoadPercent 50.
		// From 0.95 the fill jumps to full.
		if (Load_.progress < 0.95f)
		{
			loadPercent = Load_.progress * 100f;
			wholeLoadPercent = (int)loadPercent;
			image.fillAmount = Load_.progress;
		}
		else
		{
			image.fillAmount = 1f;
		}
	}

	private void bar_round()
	{
		// Together with ins1, which reschedules this method after 0.05 s, this forms a polling
		// loop that stops once progress reaches 1 and the bar is clipped full.
		if (Load_.progress < 1f)
		{
			ins1();
		}
		else
		{
			GameObject.Find("fillIt").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, 1f, 1f);
		}
	}

	private void ins()
	{
		// Copies "circle" one sorting order higher so the copy draws above it, then continues the
		// loop through bar_round.
		t = Instantiate(GameObject.Find("circle"), GameObject.Find("circle").transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
		t.GetComponent<tk2dSprite>().SortingOrder++;
		Invoke("bar_round", 0.005f);
	}

	private void ins1()
	{
		GameObject.Find("fillIt").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, Load_.progress, 1f);
		Invoke("bar_round", 0.05f);
	}

	/// <summary>
	/// Stamps copies of "rnd (1)" while stepping its rotation down by 4 until segmentAngle is no
	/// longer above angle. Starting from 0 with angle -10, it makes copies at 0, -4 and -8 and
	/// stops at -12.
	/// </summary>
	private void ins2(float angle)
	{
		float segmentAngle = GameObject.Find("rnd (1)").transform.localRotation.z;
		while (segmentAngle > angle)
		{
			t = Instantiate(GameObject.Find("rnd (1)"), GameObject.Find("rnd (1)").transform.position, GameObject.Find("rnd (1)").transform.rotation) as GameObject;
			segmentAngle -= 4f;
			GameObject.Find("rnd (1)").transform.localRotation = Quaternion.Euler(Vector3.forward * segmentAngle);
		}
		Invoke("bar_round", 0.005f);
	}

	/// <summary>
	/// Same growth as BAR_1, on the same shared x_.
	/// </summary>
	private System.Collections.IEnumerator BAR_()
	{
		float time = 0.01f;
		float val = 0.002f;
		int i = 0;
		while (i < 500)
		{
			x_ += val;
			yield return new WaitForSeconds(time);
			GameObject.Find("loadingBar1").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, x_, 1f);
			i++;
		}
	}

	/// <summary>
	/// Chooses the world and its slider; traverse is left unchanged and the lock is rechecked
	/// against the chosen world.
	/// </summary>
	public void worlds(int i)
	{
		// Stored globally so checkLocks and play use this world.
		GameManager.Instance.World_no = i;
		worlds_screen.SetActive(false);
		// Any value other than 1 selects Slider2. Later move tweens drive whichever slider is
		// assigned here.
		if (i == 1)
		{
			slider = Slider1;
			Slider2.SetActive(false);
		}
		else
		{
			slider = Slider2;
			Slider1.SetActive(false);
		}
		checkLocks();
	}
}
