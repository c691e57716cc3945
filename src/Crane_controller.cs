/*
 * Drives a crane from button calls through iTween. The cPart object rotates about y and the boxx
 * object slides along local z, and each motion can be paused and resumed.
 */
using UnityEngine;

public class Crane_controller : MonoBehaviour {
	public GameObject cPart;
	public GameObject craneCamera;
	public GameObject rcccam;
	public GameObject boxx;
	public GameObject rope_end;
	public GameObject first_part;
	public GameObject second_part;
    public GameObject dummy_woods;
    public GameObject dummy_woods2;
    public GameObject dummy_woods5;
    public GameObject a1, a2, h1, h2;
    public GameObject truck_logs;
	bool first_bool=false;
	bool second_bool=false;
	float cy;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	public void increaseRopeStop()
	{
	}
	
	public void increaseRope()
	{
	}
	
	public void decreaseRopeStop()
	{
	}
	
	public void decreaseRope()
	{
	}

    void rem_darrow()
    {
        if (GameObject.Find("darrow"))
        {
            GameObject.Find("darrow").SetActive(false);
        }
    }
	
	public void crane_rotate_X()
	{
		 cy=cPart.transform.eulerAngles.y;
		// Targets 760 degrees past the current angle at speed 20, so it keeps turning until
		// stop_rotation pauses it; Resume continues a paused tween.
		iTween.RotateTo(cPart,iTween.Hash ("y",cy+760f,"speed",20f,"easetype",iTween.EaseType.linear));
		iTween.Resume(cPart);
        // Hides the darrow object 1.5 seconds after rotation starts, if it still exists.
        Invoke("rem_darrow", 1.5f);
	}
	
	public void crane_rotate_Y()
	{
		 cy=cPart.transform.eulerAngles.y;
		iTween.RotateTo(cPart,iTween.Hash ("y",cy-760f,"speed",20f,"easetype",iTween.EaseType.linear));
        Invoke("rem_darrow", 1.5f);
		iTween.Resume(cPart);
		
	}
	
	public void stop_rotation()
	{
		iTween.Pause(cPart);
	}
	
	public void crane_right()
	{
		// boxx travels between local z 31 and 52; crane_stopp pauses it anywhere in between.
		iTween.MoveTo(boxx,iTween.Hash ("z",52f,"speed",20f,"easetype",iTween.EaseType.linear,"isLocal",true));
		iTween.Resume(boxx);
	}
	
	public void crane_left()
	{
		iTween.MoveTo(boxx,iTween.Hash ("z",31f,"speed",20f,"easetype",iTween.EaseType.linear,"isLocal",true));
		iTween.Resume(boxx);
	}
	
	public void crane_stopp()
	{
		iTween.Pause(boxx);
	}
	
	void Update1()
	{
	}
}
