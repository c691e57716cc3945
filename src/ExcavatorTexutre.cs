/*
 * Starts or stops the texture scrolling on two rollers every frame, depending on whether the
 * on-screen "KMH Label" text reads "0".
 */
using UnityEngine;
using UnityEngine.UI;


public class ExcavatorTexutre : MonoBehaviour
{

    public GameObject roller1;
    public GameObject roller2;

    void Start()
    {

    }

    void Update()
    {




        // The label is looked up by name every frame, and only the exact text "0" counts as
        // stopped, so "0.0" sets the speed to 1.
        if (GameObject.Find("KMH Label").GetComponent<Text>().text == "0")
        {

            roller1.GetComponent<repeattex>().scrollSpeed = 0.0f;
            roller2.GetComponent<repeattex>().scrollSpeed = 0.0f;

        }
        else
        {

            roller1.GetComponent<repeattex>().scrollSpeed = 1f;
            roller2.GetComponent<repeattex>().scrollSpeed = 1f;
        }
    }


}
