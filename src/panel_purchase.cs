using UnityEngine;

/// <summary>
/// The jetski purchase panel. control_jet_shop.check_locker writes the offer into the statics.
/// </summary>
public class panel_purchase : MonoBehaviour {
	public static int cash;
	public static int jestski;
	public static bool world;
	prefs1 obj = new prefs1();

	public void init1()
	{
		transform.FindChild("price").GetComponent<tk2dTextMesh>().text=cash.ToString();
	}

	public void down()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",0f,"y",0f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
	}

	/// <summary>
	/// Unlocks the offer only when the coins cover its price.
	/// </summary>
	void B_buy()
	{
		if(PlayerPrefs.GetInt("cns")>=cash)
		{
			PlayerPrefs.SetInt("cns",PlayerPrefs.GetInt("cns")-cash);
			if(world)
			{
				obj.unlock_WORLD2();
			}
			else
			{
				obj.unlock_jetski(jestski);
			}
			GameObject.Find("Menu2").GetComponent<control_jet_shop>().check_locker();
			B_close();
		}
	}

	void B_close()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",10f,"y",10f,"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
	}
}
