/*
 * Runs a cement vehicle's UI actions. It switches between two camera setups, swings and scales
 * basic1 with iTween, and holds the vehicle still. For the cement pour, cement_on starts two
 * particle systems, and one second later ITWE tweens sand upward. cement_off pauses that tween and
 * stops the particles after 0.6 s, and cemen_b keeps a delayed ITWE from restarting a pour that
 * was stopped in the meantime. When sand arrives, oncomplete1 removes the particles and then
 * either passes the level or, under level condition 7, shuts this controller down and hands over
 * to the roller stage.
 */
using UnityEngine;
using System;

public class cement_veh_controller : MonoBehaviour
{
    public bool state_c = false;

    public GameObject state_button;
    public GameObject vehicle;
    public st_ ST_ON;
    public st_ ST_OFF;

    public GameObject basic1;

    public GameObject camera_cement;

    [Serializable]
    public class st_
    {
        public GameObject camera;
        public GameObject buttons;
    }

    float cy = 0;

    public GameObject sand, particles, particles1, particles2;



    public void state_()
    {

        // The toggle button stays hidden until re_build shows it one second later, so no second
        // toggle can start during the camera switch.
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



    public void Start()
    {
        // Stop is called both before and after the emitters are activated, so they end up active
        // but idle until cement_on plays them.
        particles.GetComponent<ParticleSystem>().Stop();
        particles1.GetComponent<ParticleSystem>().Stop();
        particles2.GetComponent<ParticleSystem>().Stop();

        sand.SetActive(true);

        particles.SetActive(true);
        particles1.SetActive(true);
        particles2.SetActive(true);
        particles.GetComponent<ParticleSystem>().Stop();
        particles1.GetComponent<ParticleSystem>().Stop();
        particles2.GetComponent<ParticleSystem>().Stop();

        camera_cement.SetActive(true);

    }

    public void UnStart()
    {

        camera_cement.SetActive(false);

        gameObject.SetActive(false);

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
        // This rotates toward local y -20 at speed 20 rather than over a fixed time. The Resume
        // call lifts a pause left by crane_stopp.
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

        // The rope scale on y runs between 0.17 and 2 at speed 1.
        iTween.ScaleTo(basic1, iTween.Hash("y", 2f, "speed", 1f, "isLocal", true, "easetype",  iTween.EaseType.linear));
        iTween.Resume(basic1);

    }
    public void decreaseRope()
    {

        iTween.ScaleTo(basic1, iTween.Hash("y", 0.17f, "speed", 1f, "isLocal", true, "easetype",  iTween.EaseType.linear));
        iTween.Resume(basic1);

    }

    public void var_on()
    {

        // crane_picker accepts a pick only while b18_str is true, and var_off1 clears it after two
        // seconds. The vehicle is also halted by zeroing its Rigidbody velocity and RCC speed.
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



    public void cement_on()
    {
        print("cement");
        cemen_b = true;
        particles.GetComponent<ParticleSystem>().Play();
        particles1.GetComponent<ParticleSystem>().Play();

        // cemen_b is checked again in ITWE, so calling cement_off within this second cancels the
        // sand movement.
        Invoke("ITWE", 1f);
    }

    public void ITWE()
    {
        if (cemen_b)
        {
            iTween.Resume(sand);
            // sand rises to local y 56.02 at speed 0.06 after a 0.4 s delay. oncomplete1 is called
            // on this object when sand arrives.
            iTween.MoveTo(sand, iTween.Hash("y", 56.02f, "speed", 0.06f, "delay", 0.4f, "isLocal", true, "easetype",  iTween.EaseType.linear, "oncomplete", "oncomplete1",
        "oncompletetarget", gameObject));
        }
    }

    public void cement_off()
    {
        cemen_b = false;

        // Pausing stops sand mid-rise. The particles keep emitting for 0.6 s before OOF_parts
        // stops them.
        iTween.Pause(sand);
        Invoke("OOF_parts", 0.6f);
    }

    void OOF_parts()
    {
        particles.GetComponent<ParticleSystem>().Stop();
        particles1.GetComponent<ParticleSystem>().Stop();
    }

    bool cemen_b = false;


    void oncomplete1()
    {

        Destroy(particles);
        Destroy(particles1);
        Destroy(particles2);
        // levelConditions is read from PlayerPrefs. The value 2 passes the level here, 7 moves on
        // to the roller stage, and any other value only removes the particles.
        if (PlayerPrefs.GetInt("levelConditions") == 2)
        {

            
            gameObject.transform.GetChild(0).localScale = Vector3.zero;
            camera_cement.SetActive(false);
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();

        }
        else       if (PlayerPrefs.GetInt("levelConditions") == 7)
        {

            gameObject.transform.GetChild(0).localScale = Vector3.zero;
            UnStart();
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().ROLLER_init();
            // sand is finished at local y 56.34 at speed 100, and floor7 is shown for the next
            // stage.
            iTween.MoveTo(sand, iTween.Hash("y", 56.34f, "speed", 100f, "delay", 0.1f, "isLocal", true, "easetype",  iTween.EaseType.linear));
            floor7.SetActive(true);

            AudioListener.pause = false;
        }
    }

    public GameObject floor7;

}
