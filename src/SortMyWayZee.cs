/*
 * Reparents the children of fromThis under the object named NameOfParent, in order of the first
 * three characters of their names. Start sizes the arrays from this object's own child count.
 * After 0.5 s, sorter_alpha records each child's first three character codes and its reference.
 * After 5 s, sorter_alpha_next2 walks every three-character code in ascending order and moves the
 * matching children, so the new parent receives them sorted.
 */
using UnityEngine;
using UnityEngine.UI;

public class SortMyWayZee : MonoBehaviour
{
    int total_length;
    public string NameOfParent = "RANDOMT";
    public GameObject fromThis;
    private string[] names;
    private int[] firstCodes;
    private int[] secondCodes;
    private int[] thirdCodes;
    private GameObject[] gameOBJS;

    private int MAX2;
    private int MAX3;
    private int MAX4;
    private int MIN2;
    private int MIN3;
    private int MIN4;

    private int indexi = 1;

    /// <summary>
    /// Codes 60 through 124 are scanned, because the upper bound is exclusive. A child whose first
    /// three characters fall outside that range is never moved.
    /// </summary>
    private int min_ASCII = 60;
    private int max_ASCII = 125;

    void Start()
    {
        // sorter_alpha uses this count to index fromThis's children, so fromThis needs at least
        // this many children.
        total_length = gameObject.transform.childCount;

        names = new string[total_length];
        firstCodes = new int[total_length];
        secondCodes = new int[total_length];
        thirdCodes = new int[total_length];
        gameOBJS = new GameObject[total_length];

        print(total_length);
        Invoke("sorter_alpha", 0.5f);
        Invoke("sorter_alpha_next2", 5f);


    }

    void sorter_alpha()
    {
        for (int ii = 0; ii < total_length; ii++)
        {

            string childName = fromThis.transform.GetChild(ii).name;
            names[ii] = childName;
            // A child name shorter than three characters makes this indexing throw.
            firstCodes[ii] = childName[0];
            secondCodes[ii] = childName[1];
            thirdCodes[ii] = childName[2];
            gameOBJS[ii] = fromThis.transform.GetChild(ii).gameObject;

        }

    }



    void Update()
    {



    }

    void sorter_alpha_next2()
    {



        for (int j = min_ASCII; j < max_ASCII; j++)
        {
            for (int jj = min_ASCII; jj < max_ASCII; jj++)
            {
                for (int jjj = min_ASCII; jjj < max_ASCII; jjj++)
                {

                    for (int i = 0; i < total_length; i++)
                    {
                        // The gameOBJS test skips children destroyed since they were captured. The
                        // new parent is looked up by name on each match.
                        if (firstCodes[i] == j && secondCodes[i] == jj && thirdCodes[i] == jjj && gameOBJS[i])
                            gameOBJS[i].transform.parent = GameObject.Find(NameOfParent).transform;

                    }
                }
            }
        }
    }



}
