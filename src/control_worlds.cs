using UnityEngine;

/// <summary>
/// World choice on Menu3: the world 2 lock shows while prefs1 says it is locked.
/// </summary>
public class control_worlds : MonoBehaviour {
	prefs1 obj = new prefs1();

	public void Awake1()
	{
		transform.FindChild("LOCK").gameObject.SetActive(obj.check_world2());
	}
}
