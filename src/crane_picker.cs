/*
 * Moves crane parts from source markers to destination markers as a "Fire"-tagged collider enters
 * this trigger. PARTS marks the current goal: it sits on PARTS_SOURCE[index] until a pick, then on
 * PARTS_DESTINATION[index]. Entries alternate between a pick, allowed only while
 * GameManager.Instance.b18_str is set, and a drop, which advances index. After four parts, PARTS
 * is hidden and PASS passes the level four seconds later. Under level condition 8, the part arrays
 * are borrowed from the crane_picker on pivot88.
 */
using UnityEngine;

public class crane_picker : MonoBehaviour
{
    private GamePlayScript S;


    public GameObject target;
    Vector3 initi_position_tank;
    public GameObject from;
    public GameObject to;
    public Transform toFOLLOW;

    public GameObject PARTS;
    public GameObject TANKSINTRUCK;
    private int index = 0, limit = 10;
    private bool bigTanks = false;
    public GameObject[] PARTS_SOURCE;
    public GameObject[] PARTS_DESTINATION;
    public GameObject pivot88;


    /// <summary>
    /// Nothing in the game calls Startx, so dELY, initi and tank positioning run only if something
    /// else calls it.
    /// </summary>
    void Startx()
    {
        S = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
        PARTS = GameObject.Find("CRANE_PARTS");
        PARTS.transform.position = target.transform.position;
        initi_position_tank = target.transform.position;
        Invoke("initi", 0.02f);
        dELY = true;
    }

    void emerG()
    {
        // Only the array references are copied, so both components then work on the same arrays.
        crane_picker c = pivot88.GetComponent<crane_picker>();
        PARTS_SOURCE = c.PARTS_SOURCE;
        PARTS_DESTINATION = c.PARTS_DESTINATION;
        PARTS_SOURCE[0].transform.parent.gameObject.SetActive(true);
    }

    void Start()
    {




        // emerG has to run before the PARTS_SOURCE[0] lookup below, because under condition 8 it
        // replaces this component's arrays.
        if (PlayerPrefs.GetInt("levelConditions") == 8)
        {
            emerG();
        }

        if (PlayerPrefs.GetInt("levelConditions") == 5 || PlayerPrefs.GetInt("levelConditions") == 8)
        {
            PARTS.SetActive(true);
        }


        S = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
        // PARTS_SOURCE needs at least one element here. PARTS must already be assigned, because
        // Start does not look it up.
        PARTS.transform.position = PARTS_SOURCE[0].transform.position;


    }

    void initi()
    {
        S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
        GameObject L2 = GameObject.Find("L2");
        S.MAIN_PLAYER.transform.position = L2.transform.position;
        S.MAIN_PLAYER.transform.rotation = L2.transform.rotation;

        TANKSINTRUCK = GameObject.Find("TANKS_IN_TRUCK");

        // index is still 0 at this point, so to is the truck's first tank slot.
        to = TANKSINTRUCK.transform.GetChild(index).gameObject;

        if (PlayerPrefs.GetInt("levelConditions") == 1)
        {
            limit = 2;
        }
        if (PlayerPrefs.GetInt("levelConditions") == 3)
        {
            limit = 2;
        }
        if (PlayerPrefs.GetInt("levelConditions") == 4)
        {
            limit = 2;
        }
        if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            bigTanks = true;
            limit = 2;
            // right + up + forward * 2.22 gives the scale (1, 1, 2.22), which stretches the tank
            // only along z.
            target.transform.localScale = Vector3.right + Vector3.up + Vector3.forward * 2.22f;
            target.transform.GetChild(0).gameObject.SetActive(true);
            target.transform.GetChild(1).gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("levelConditions") == 8)
        {
            limit = 4;
        }



    }


    void nextP()
    {

        // The picked part is parented to this object, centred on it and tilted -90 degrees about
        // x, so it travels with the crane.
        PARTS_SOURCE[index].transform.parent = gameObject.transform;
        PARTS_SOURCE[index].transform.localPosition = Vector3.zero;
        PARTS_SOURCE[index].transform.localEulerAngles = new Vector3(-90f, 0, 0);

        PARTS.transform.position = PARTS_DESTINATION[index].transform.position;

    }

    void nextPart2()
    {

        PARTS_DESTINATION[index].SetActive(true);
        PARTS_SOURCE[index].SetActive(false);
        index++;
        // The count of four is fixed here and limit is not consulted, so both part arrays need at
        // least four entries. The fourth drop moves index from 3 to 4 and ends the run.
        if (index < 4)
        {
            PARTS.transform.position = PARTS_SOURCE[index].transform.position;
        }
        else
        {
            PARTS.SetActive(false);
            Invoke("PASS", 4);
        }



    }

    void PASS()
    {
        PARTS.SetActive(false);
        // Finds crane_controls_ under RCCCanvas and shuts its controller down before LEVEL_PASSED.
        GameObject.Find("RCCCanvas").transform.FindChild("crane_controls_").GetComponent<crane_veh_controller>().UnStart();

        S.LEVEL_PASSED();

    }


    void OnTriggerEnter(Collider other)
        {

            // A pick needs b18_str, which var_on sets for two seconds, and can_pick. A drop needs
            // only a Fire contact while a part is held. Both steps are deferred through Invoke.
            if (GameManager.Instance.b18_str == true && other.tag == "Fire")
            {

                if (can_pick == true)
                {

                    print("main" + distance + "   name" + PARTS_SOURCE[index].name + "   namex" + PARTS_DESTINATION[index].name);
                    can_pick = false;

                    Invoke("nextP", 0.01f);

                }

            }
            else
            if (other.tag == "Fire" && can_pick == false)
            {

                S.MAIN_PLAYER.GetComponent<Rigidbody>().velocity = Vector3.zero;
                can_pick = true;
                Invoke("nextPart2", 0.01f);
                print("GOOOD+" + index);
            }

        }


    bool can_pick = true;

    void Update()
    {



    }

    int count = 0;
    float distance, distanceY;
    float x_, z_;

    void nextT()
    {
        // Returns target to its stored start position, unparented and unrotated, and places PARTS
        // back on it.
        target.transform.parent = null;
        target.transform.position = initi_position_tank;
        target.transform.localEulerAngles = Vector3.zero;
        PARTS.transform.position = target.transform.position;


        if (bigTanks)
        {
            // Big tanks are found by the name "big" + index. Otherwise the slot at index - 1 is
            // used, so index must be at least 1 here.
            TANKSINTRUCK.transform.FindChild("big" + index).gameObject.SetActive(true);
        }
        else
        {
            TANKSINTRUCK.transform.GetChild(index - 1).gameObject.SetActive(true);
        }


        // When index reaches limit (2 or 4 as set in initi, otherwise 10), WHAT_NEXT_FUNC decides
        // the outcome.
        if (index < limit)
        {

        }
        else
        {
            WHAT_NEXT_FUNC();
        }
        // dELY is set again half a second later by Z.
        Invoke("Z", 0.5f);

    }

    void Z()
    {
        dELY = true;
    }


    bool dELY = false;


    /// <summary>
    /// Only condition 1 maps to 2 and passes the level. Conditions 3, 4, 5 and 8 map to 1, which
    /// does nothing, and so does any other value, which leaves 0.
    /// </summary>
    void WHAT_NEXT_FUNC()
    {

        int what_l = 0;
        print("END");
        if (PlayerPrefs.GetInt("levelConditions") == 1)
        {
            what_l = 2;
        }
        if (PlayerPrefs.GetInt("levelConditions") == 3)
        {
            what_l = 1;
        }
        if (PlayerPrefs.GetInt("levelConditions") == 4)
        {
            what_l = 1;
        }
        if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            what_l = 1;
        }

        if (PlayerPrefs.GetInt("levelConditions") == 8)
        {
            what_l = 1;
        }

        print(".");

        if (what_l == 1)
        {

        }
        else
        if (what_l == 2)
        {

            S.LEVEL_PASSED();
        }
    }

}
