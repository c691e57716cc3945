/*
 * Keeps lock flags for five jetskis and a second world in PlayerPrefs, with 1 meaning locked and 0
 * unlocked. setFIRST writes the starting flags, the check methods read them and the unlock methods
 * set them to 0.
 */
using UnityEngine;

/// <summary>
/// manages prefs
/// </summary>
public class prefs1 : MonoBehaviour {
	public const string JETSKI1 = "JETSKI1";
	public const string JETSKI2 = "JETSKI2";
    public const string JETSKI3 = "JETSKI3";
    public const string JETSKI4 = "JETSKI4";
    public const string JETSKI5 = "JETSKI5";
	public const string char1 = "asdJETSKI1";
	public const string char2 = "xcvJETSKI2";
	public const string char3 = "123JETSKI3";
	public const string char4 = "lalaJETSKI4";
	public const string char5 = "zeeJETSKI5";
	public const string WORLD2 = "WORLD22";

	/// <summary>
	/// Callers pass a 1-based number i and the methods read JETS[i-1], so i=1 maps to "JETSKI1";
	/// any i outside 1 to 5 throws.
	/// </summary>
	public string[] JETS = {JETSKI1,JETSKI2, JETSKI3,JETSKI4,JETSKI5};


	/// <summary>
	/// Leaves jetski 1 unlocked and locks jetskis 2 to 5 and world 2.
	/// </summary>
	public void setFIRST(){
		PlayerPrefs.SetInt (JETSKI1, 0);
		PlayerPrefs.SetInt (JETSKI2, 1);
		PlayerPrefs.SetInt (JETSKI3, 1);
		PlayerPrefs.SetInt (JETSKI4, 1);
		PlayerPrefs.SetInt (JETSKI5, 1);
		PlayerPrefs.SetInt (WORLD2, 1);
	}
	public bool check_jetski_locked(int i){
		// PlayerPrefs.GetInt returns 0 for a missing key, so a flag that was never set reads as
		// unlocked.
		if (PlayerPrefs.GetInt (JETS[i-1]) == 1) {
			return true;//locked
		} else
			return false;//unlocked
	}
	public bool check_world2(){
		if (PlayerPrefs.GetInt (WORLD2) == 1) {
			return true;//locked
		} else
			return false;//unlocked
	}
	public void unlock_jetski(int i){
		PlayerPrefs.SetInt (JETS[i-1], 0);
	}
	public void unlock_WORLD2(){
		PlayerPrefs.SetInt (WORLD2, 0);
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
