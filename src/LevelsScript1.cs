/*
 * Runs a level-select screen for the current world: shows lock overlays on levels above the saved
 * progress, steps a slider through levels 1 to 8, and starts world-1 levels. Awake1 prepares the
 * world's look and locks before anything else, and Start1 restores the last played level. play
 * saves the choice and starts sim1, which begins loading the next scene. bar_round and ins1 then
 * grow a ring of segment copies in step with load progress, while Update prints the percentage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelsScript1 : MonoBehaviour
{
	public GameObject loadingMenu;

	/// <summary>
	/// Value passed to MENU_UNI.bound when the garage button is used.
	/// </summary>
	private int shopJetski = 2;

	private bool btnPress;

	private float x_;

	public float offset;

	public GameObject slider;

	private int traverse = 1;

	private float time = 4f;

	private float counter = 1f;

	private float tempTime;

	private int prc;

	private float countr1;

	private AsyncOperation Load_;

	private bool loading;

	private float this_angle;

	private GameObject t;

	public void Awake1()
	{
		Start1();
		// GameObject.Find returns only active objects, so this hides goRight only when it is
		// currently showing.
		if (GameObject.Find("goRight"))
		{
			GameObject.Find("goRight").SetActive(false);
		}
		if (GameManager.Instance.World_no == 1)
		{
			// First every overlay on l1..l8 is enabled, white for world 1 and black for world 2.
			// The loop below then disables the unlocked ones. For example, "Level" 3 leaves
			// overlays on l4..l8.
			for (int i = 1; i <= 8; i++)
			{
				GameObject.Find("l" + i).transform.GetChild(0).gameObject.SetActive(true);
				GameObject.Find("l" + i).transform.GetChild(0).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			}
			gameObject.transform.GetChild(0).GetComponent<tk2dSprite>().spriteId = 29;
			gameObject.transform.Find("jeti1").gameObject.SetActive(true);
			gameObject.transform.Find("jeti2").gameObject.SetActive(false);
			// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save starts with level 1
			// unlocked.
			if (PlayerPrefs.GetInt("Level") == 0)
			{
				PlayerPrefs.SetInt("Level", 1);
			}
			for (int j = 1; j <= PlayerPrefs.GetInt("Level"); j++)
			{
				GameObject.Find("l" + j).transform.GetChild(0).gameObject.SetActive(false);
			}
		}
		else if (GameManager.Instance.World_no == 2)
		{
			for (int k = 1; k <= 8; k++)
			{
				GameObject.Find("l" + k).transform.GetChild(0).gameObject.SetActive(true);
				GameObject.Find("l" + k).transform.GetChild(0).GetComponent<tk2dSprite>().color = new Color(0f, 0f, 0f, 1f);
			}
			gameObject.transform.GetChild(0).GetComponent<tk2dSprite>().spriteId = 19;
			gameObject.transform.Find("jeti1").gameObject.SetActive(false);
			gameObject.transform.Find("jeti2").gameObject.SetActive(true);
			if (PlayerPrefs.GetInt("Level2") == 0)
			{
				PlayerPrefs.SetInt("Level2", 1);
			}
			for (int l = 1; l <= PlayerPrefs.GetInt("Level2"); l++)
			{
				GameObject.Find("l" + l).transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}

	private void Start()
	{
		Debug.Log(PlayerPrefs.GetInt("Level"));
	}

	private void Start1()
	{
		GameObject.Find("UNI").GetComponent<MENU_UNI>().nexter.SetActive(false);
		if (GameManager.Instance.fromLevelToSelection)
		{
			// Unlike the other level screen, this uses the saved level directly, with no
			// decrement. Without a return from a level, traverse stays at 1 and the slider is not
			// moved.
			traverse = PlayerPrefs.GetInt("levelConditions");
			iTween.MoveTo(slider, iTween.Hash("x", (traverse - 1) * offset, "time", 1.1f, "isLocal", true, "easetype", iTween.EaseType.linear));
		}
		btnPress = false;
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		if (loading)
		{
			// Progress 0.42 is shown as "42%".
			float num = Load_.progress * 100f;
			prc = (int)num;
			print("percent : " + prc);
			GameObject.Find("perc").GetComponent<tk2dTextMesh>().text = prc + "%";
		}
	}

	private void btnPlay(int num)
	{
		// Only the world-1 "Level" key is checked.
		if (!btnPress && num <= PlayerPrefs.GetInt("Level"))
		{
			btnPress = true;
			PlayerPrefs.SetInt("levelConditions", num);
			iTween.MoveTo(GameObject.Find("Levels"), iTween.Hash("y", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("Loading"), iTween.Hash("y", 0f, "time", 0.9f, "delay", 0.4f, "easetype", iTween.EaseType.linear));
			StartCoroutine(sim1());
		}
	}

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
		for (int i = 1; i < 5; i++)
		{
			GameObject go = GameObject.Find("lve" + i);
			Vector3 position = GameObject.Find("l" + i).transform.position;
			iTween.MoveTo(go, iTween.Hash("position", position, "time", 0.1f, "delay", delay, "easetype", iTween.EaseType.easeOutElastic));
			delay += 0.1f;
		}
	}

	/// <summary>
	/// Keeps traverse within 1..8. Here only the slider moves; there is no label or lock refresh.
	/// </summary>
	private void move(int id)
	{
		if (id == 1 && traverse <= 7)
		{
			traverse++;
		}
		else if (id == 2 && traverse > 1)
		{
			traverse--;
		}
		iTween.MoveTo(slider, iTween.Hash("x", (traverse - 1) * offset, "time", 0.5f, "isLocal", true, "easetype", iTween.EaseType.linear));
	}

	private void b_notNow()
	{
		iTween.ScaleTo(GameObject.Find("panel_bound"), iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "delay", 0f, "easetype", iTween.EaseType.linear));
	}

	private void b_garage()
	{
		// Closes the panel, then opens MENU_UNI's bound screen with shopJetski.
		iTween.ScaleTo(GameObject.Find("panel_bound"), iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "delay", 0f, "easetype", iTween.EaseType.linear));
		GameObject.Find("UNI").GetComponent<MENU_UNI>().bound(shopJetski);
	}

	public void play()
	{
		// Only world 1 can start a level from this screen.
		if (GameManager.Instance.World_no == 1 && !btnPress && traverse <= PlayerPrefs.GetInt("Level"))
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
		yield return new WaitForSeconds(0.5f);
		Load_ = Application.LoadLevelAsync(Application.loadedLevel + 1);
		// Draws the first ring step at once; loading then turns on the percentage label in Update.
		bar_round();
		loading = true;
	}

	private void bar_round()
	{
		if (Load_.progress < 1f)
		{
			// Maps progress onto a negative angle, so 0.25 gives -90. Once progress reaches 1,
			// nothing reschedules the loop.
			this_angle = Load_.progress * -360f;
			ins1(this_angle);
		}
	}

	private void ins()
	{
		t = Instantiate(GameObject.Find("circle"), GameObject.Find("circle").transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
		t.GetComponent<tk2dSprite>().SortingOrder++;
		Invoke("bar_round", 0.005f);
	}

	private void ins1(float angle)
	{
		// Euler z is read in 0..360, and positive values are shifted down by 360 so they compare
		// with the negative target. For example, 350 becomes -10.
		float segmentAngle = GameObject.Find("rnd (1)").transform.localEulerAngles.z;
		if (segmentAngle > 0f)
		{
			segmentAngle -= 360f;
		}
		// Leaves a copy of the segment every 4 degrees until the target angle is reached, building
		// the ring.
		while (segmentAngle > angle)
		{
			t = Instantiate(GameObject.Find("rnd (1)"), GameObject.Find("rnd (1)").transform.position, GameObject.Find("rnd (1)").transform.rotation) as GameObject;
			segmentAngle -= 4f;
			GameObject.Find("rnd (1)").transform.localRotation = Quaternion.Euler(Vector3.forward * segmentAngle);
		}
		// Reschedules bar_round after 5 ms even when no copy was made, so the loop keeps polling
		// load progress.
		Invoke("bar_round", 0.005f);
	}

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
}
