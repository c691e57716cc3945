/*
 * Runs a car colour picker. Start1, entered through Awake1, clears GameManager.Instance.TOUCH_DRG,
 * stops the spinning stage, and tweens car number CAR_no onto "Stage". While TOUCH_DRG is true,
 * Update reads the local x of the slider handles c1, c2 and c3. When one moves, changeColrU
 * rewrites hue, saturation or value of that car's material and copies the colour into
 * GameManager.Instance.CAR_COLORR. traverse keeps the 1-based car number, so car n uses faces[n -
 * 1].
 */
using UnityEngine;

public class control_bt : MonoBehaviour
{
    float gol_color_1;
    float gol_color_2=0;
    float gol_color_3=0;
    
    /// <summary>
    /// Last handled handle positions. Like the current ones, they start at 0, so a handle first
    /// read at x 0 triggers no update.
    /// </summary>
    float old_color_1;
    float old_color_2;
    float old_color_3;
  
    
    
    float face_main;
    Color tempColor;
  
    float newTempFloat;
    
    int traverse;

    public float offset;
    
    public Material[] faces = new Material[5];
    
    /// <summary>
    /// Defaults only; RGBToHSV overwrites all three on every changeColrU call.
    /// </summary>
    float Ht = 0.5f;
    float St = 0.7f;
    float Vt = 0.5f;
    
    public GameObject slider,tmp_player;
    GameObject tmpy;

    string namex;

  void Start1()
  {
      GameManager.Instance.TOUCH_DRG=false;
      iTween.MoveTo(GameObject.Find("Pivot"), iTween.Hash("x", 0, "y", -1, "z", 0, "time", 1.0f, "isLocal",true, "easetype", iTween.EaseType.linear));
       GameObject.Find("RCCMainCamera1").GetComponent<RCC_CameraOrbit1>().distance=4.5f;
      
      // Removing LoopRotateZee and stopping its tweens halts the stage before the car moves onto
      // it.
      Destroy(GameObject.Find("Cylinder_STAGE").GetComponent<LoopRotateZee>());
      iTween.Stop(GameObject.Find("Cylinder_STAGE"));
      
      traverse = GameManager.Instance.CAR_no;
      
      // CONTROL
      GameObject CONTROL = GameObject.Find("CAR"+traverse);
      iTween.MoveTo(CONTROL, iTween.Hash("position", GameObject.Find("Stage").transform.position , "time", 0.6f, "easetype", iTween.EaseType.linear, "oncomplete", "consta12", "oncompletetarget", this.gameObject));
  }

    public void Awake1()
    {
        Start1();
    }
	
	// Update is called once per frame
	void Update ()
	{
        if(GameManager.Instance.TOUCH_DRG)
        {
            // A handle that is missing or inactive keeps its previous reading, so it triggers
            // nothing.
            if(GameObject.Find("c1"))
            {
                gol_color_1 = GameObject.Find("c1").transform.localPosition.x;
            }
            
            if(GameObject.Find("c2"))
            {
                gol_color_2 = GameObject.Find("c2").transform.localPosition.x;
            }
            
            if(GameObject.Find("c3"))
            {
                gol_color_3 = GameObject.Find("c3").transform.localPosition.x;
            }
            
                // Each handle is checked on its own, so several components can change in one
                // frame.
                if (gol_color_1 != old_color_1)
                {
                    old_color_1 = gol_color_1;
                    changeColrU(1, 0, 1);
                }
                if (gol_color_2 != old_color_2)
                {
                    old_color_2 = gol_color_2;
                    changeColrU(2, 0, 1);
                }
                if (gol_color_3 != old_color_3)
                {
                    old_color_3 = gol_color_3;
                    changeColrU(3, 0, 1);
                }
        }
    }
    
    private static void Convertor(int i, out float colorx, float xct)
    {

        if (i == 1)
        {
            // Maps x from -3..3 onto 0..360; for example, x = 0 gives 3 / 6 * 360 = 180. Any i
            // other than 1 yields 0.
            colorx = xct+3;
            print("CC:   "+colorx);
            // 0 to 6 convertor 
            colorx = colorx / 6;
            colorx = colorx * 360;
        }
        else
        {
            colorx = 0;
        }

    }
    
     private static void Convertor_zee(int i, out float colorx, float xct,out float VALUE)
    {

        // Every branch sets VALUE = (x + 0.806757) / 1.6, so x from about -0.807 to 0.793 gives
        // 0..1. For example, x = -0.006757 gives 0.5, with colorx 180 for hue or 128 otherwise.
        // VALUE is not clamped.
        if (i == 1)
        {
            //{0f - 1f}  to {0f - 360f}
            colorx = xct + 0.806757F;
            colorx = colorx / 1.6f;
            colorx = colorx * 360;
            VALUE=colorx/360;
        }
        else if(i==2)
        {
            //{0f - 1f}  to {0f - 256f}
            colorx = xct + 0.806757F;
            colorx = colorx / 1.6f;
            colorx = colorx * 256;
            VALUE=colorx/256;
        }
        else
        {
            //{0f - 1f}  to {0f - 256f}
            colorx = xct + 0.806757F;
            colorx = colorx / 1.6f;
            colorx = colorx * 256;
            VALUE=colorx/256;
        }

    }
    
    
    void changeColrU(int number,float limit_start,float limit_end)
    {
        tempColor = faces[traverse - 1].color;
            // The current colour is split into HSV so that only the moved handle's component
            // changes, and the other two keep their values.
            Color.RGBToHSV(tempColor, out Ht, out St, out Vt);

            newTempFloat = GameObject.Find("c" + number).transform.localPosition.x;
           
            face_main = newTempFloat;

            if(number==1)
            {
                // face_main set just above is overwritten here; only the out value for Ht, St or
                // Vt affects the colour.
                Convertor_zee(number, out face_main, newTempFloat, out Ht);
            }
            
            if(number==2)
            {
                Convertor_zee(number, out face_main, newTempFloat, out St);
            }
            
            if(number==3)
            {
                Convertor_zee(number, out face_main, newTempFloat, out Vt);
            }
            

            print("HT   :   "+Ht);

            faces[traverse - 1].color = Color.HSVToRGB(Ht, St, Vt);
            // Saved to the manager so the chosen colour outlives this picker.
            GameManager.Instance.CAR_COLORR=faces[traverse-1].color;
    }
    
    
    void changeColr(float value)
    {
            tempColor = faces[traverse - 1].color;
 
            face_main = value;

            // Maps -3..3 onto 0..256 and then inverts it: x = 0 gives 128, x = -3 gives 256. Only
            // face_main_value changes; the material does not.
            face_main = face_main + 3;
            face_main = face_main / 6;
            face_main = face_main * 256;

            face_main=256-face_main;
            
            
            
            GameManager.Instance.face_main_value=face_main;
    }
    
    void changeColr2()
    {
            gol_color_1 = GameObject.Find("c1").transform.localPosition.x;
            face_main=gol_color_1;

            // Maps -1.88..1.88 onto 0..200, then 256 minus that gives 56..256. For example, x = 0
            // gives 100 then 156, so the car turns grey with value 156 / 256 ≈ 0.61.
            face_main = face_main + 1.88f;
            face_main = face_main / 3.76f;
            face_main = face_main * 200;

            face_main=256-face_main;
            
            GameManager.Instance.face_main_value=face_main;
            faces[traverse - 1].color = Color.HSVToRGB(0, 0, face_main/256);
            
    }
    
    
    /// <summary>
    /// GET_ON_STAGE calls this parameterless overload, so that step changes no colour.
    /// </summary>
    void changeColr()
    {
    }

    void all_up()
    {
        // Lifts CAR1 through CAR5 to local height 160, clearing the stage before one car is
        // brought down.
        for (int i = 1; i < 6; i++)
       {
           GameObject.Find("CAR" + i).transform.localPosition = Vector3.up * 160;
       }
       
    }
    
    void GET_ON_STAGE()
    {
        all_up();
        
        changeColr();

        // Overwrites the public tmp_player with the car chosen by traverse.
        tmp_player = GameObject.Find("CAR" + traverse);
        
        iTween.MoveTo(tmp_player, iTween.Hash("position", GameObject.Find("Stage").transform.position, "time", 0.6f, "easetype", iTween.EaseType.linear, "oncomplete", "consta2", "oncompletetarget", this.gameObject));
    
    }

    void consta1()
    {

    }


    void consta()
    {
    }
    
    void consta2()
    {

    }
    
    void nextThing()
    {
       
        
        // Shows "Main" and hides "contrr1" under "tk2dCamera"; FindChild finds them even while
        // inactive.
        GameObject.Find("tk2dCamera").transform.FindChild("Main").gameObject.SetActive(true);
        GameObject.Find("tk2dCamera").transform.FindChild("contrr1").gameObject.SetActive(false);
    }
}
