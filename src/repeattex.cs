/*
 * Scrolls the main texture vertically at scrollSpeed units per second.
 */
using UnityEngine;
using UnityEngine.UI;


public class repeattex : MonoBehaviour
{

    public float scrollSpeed ;
    public float offset;
    public Renderer rend;

    void Start()
    {


        rend = GetComponent<Renderer>();

    }

    void Update()
    {



        // The offset comes from total elapsed time, so changing scrollSpeed makes the texture
        // jump.
        offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));


    }


}
