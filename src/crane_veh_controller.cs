/*
 * Runs a crane vehicle's UI actions. It toggles between two camera setups, rotates and scales
 * basic1 with iTween, and halts the vehicle while opening a two-second pick window through
 * GameManager.Instance.b18_str. UnStart, called from crane_picker's PASS, switches off the ON
 * camera and this controller's object.
 */
using UnityEngine;
using System;

public class crane_veh_controller : MonoBehaviour
{
    public bool state_c = false;

    public GameObject state_button;
    public GameObject vehicle;
    public st_ ST_ON;
    public st_ ST_OFF;

    public GameObject basic1;

    [Serializable]
    public class st_
    {
        public GameObject camera;
        public GameObject buttons;
    }

    float cy = 0;

    void Start()
    {

    }



    public void state_()
    {

        // The button stays hidden for one second until re_build shows it again, so a second toggle
        // cannot start during the switch.
        state_button.SetActive(false);

        state_c = !state_c;
        mode(state_c);

    }

    void mode(bool state_c)
    {

        if (state_c)
        {

            ST_ON.camera.SetActive(true);
            ST_OFF.camera.SetActive(false);

        }
        else
        {

            ST_ON.camera.SetActive(false);
            ST_OFF.camera.SetActive(true);

        }
        Invoke("re_build", 1f);
    }

    void re_build()
    {

        state_button.SetActive(true);
    }



    void rem_darrow()
    {
        if (GameObject.Find("darrow"))
        {
            GameObject.Find("darrow").SetActive(false);
        }
    }

    public void crane_stopp()
    {
        iTween.Pause(basic1);
    }

    public void basic_up()
    {

        cy = basic1.transform.rotation.y;
        iTween.RotateTo(basic1, iTween.Hash("y", -20f, "speed", 20f, "isLocal", true, "easetype",  iTween.EaseType.linear));
        iTween.Resume(basic1);

    }
    public void basic_down()
    {

        cy = basic1.transform.rotation.y;
        iTween.RotateTo(basic1, iTween.Hash("y", 29f, "speed", 20f, "isLocal", true, "easetype",  iTween.EaseType.linear));
        iTween.Resume(basic1);

    }
    public void increaseRope()
    {
        // The rope scale on y runs between 0.17 and 1.37 at speed 1. Resume lifts a pause left by
        // crane_stopp.
        iTween.ScaleTo(basic1, iTween.Hash("y", 1.37f, "speed", 1f, "isLocal", true, "easetype",  iTween.EaseType.linear));
        iTween.Resume(basic1);

    }
    public void decreaseRope()
    {
        iTween.ScaleTo(basic1, iTween.Hash("y", 0.17f, "speed", 1f, "isLocal", true, "easetype",  iTween.EaseType.linear));
        iTween.Resume(basic1);

    }

    public void var_on()
    {

        // crane_picker accepts a pick only while b18_str is true, and var_off1 clears it two
        // seconds later. The vehicle is also stopped by zeroing its Rigidbody velocity and RCC
        // speed.
        GameManager.Instance.b18_str = true;
        vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
        vehicle.GetComponent<RCCCarControllerV2>().speed = 0;
        Invoke("var_off1", 2);

    }

    public void var_off()
    {

    }

    public void var_off1()
    {

        GameManager.Instance.b18_str = false;

    }


    public void UnStart()
    {

        ST_ON.camera.SetActive(false);
        gameObject.SetActive(false);

    }
}
