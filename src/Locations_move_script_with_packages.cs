/*
 * Leads the player through an ordered list of checkpoints. The particles marker sits on
 * checkpoints[index], and Update compares the player's distance to it against radius. Reaching the
 * last checkpoint ends the level through FINISH, and earlier ones advance index through
 * FINISH_short. Flags read from the PlayerPrefs key "levelConditions" decide whether a checkpoint
 * fades the screen and briefly freezes the player. In package mode, one checkpoint is cleared by
 * collecting enough packages rather than by distance. Tracking starts only once ST0 has run, half
 * a second after WHEN_I_SAY.
 */
using UnityEngine;
using UnityEngine.UI;

public class Locations_move_script_with_packages : MonoBehaviour
{
	public bool packs_game;
	/// <summary>
	/// Number of "PACKS" children shown and the count that must be collected; the first
	/// packs_wanted children are used.
	/// </summary>
	public int packs_wanted;
	/// <summary>
	/// Static, so every instance shares one count. Start resets it to 0.
	/// </summary>
	public static int packs_current;
	/// <summary>
	/// One-based number of the package checkpoint, compared as index == packs_position_index - 1;
	/// for example, 3 means checkpoints[2].
	/// </summary>
	public int packs_position_index;

	public Transform start_pos;
	
	// Checkpoint positions
	public Transform[] checkpoints;
	/// <summary>
	/// Copy of checkpoints.Length set in init1. Update stops testing once index reaches it.
	/// </summary>
	int size_t;
	bool[] bools;
	
	/// <summary>
	/// Zero-based current checkpoint, advanced only by FINISH_short.
	/// </summary>
	int index;
	
	/// <summary>
	/// When true, Start schedules ST0 itself. Otherwise tracking waits for an outside call to
	/// WHEN_I_SAY.
	/// </summary>
	public bool WHEN_ON;
	
	/// <summary>
	/// Set by FINISH so Update stops after the final checkpoint.
	/// </summary>
	bool check;
	
	float distance;
	
	public GameObject MAIN_PLAYER, particles;
	
	/// <summary>
	/// Arrival distance in world units. The default of 2 is replaced by vehicle name in ST0, and by
	/// 5.5 on pickDrowner2 levels.
	/// </summary>
	float radius = 2f;
	
	/// <summary>
	/// Gate for Update; stays false until ST0 has picked the radius and placed the marker.
	/// </summary>
	bool del1;

   bool boolean_1;
   bool van_anim;
   bool pick_patient;
   public GamePlayScript gameController;
   bool fade2;
   bool pickDrowner2;
   /// <summary>
   /// Player pose saved by Animation_play and restored by Animation_end.
   /// </summary>
   Vector3 savePos;
   Quaternion saveRot;
   Quaternion particles_rot_saved;

	bool end_of_scene;
	
	// Use this for initialization
	public void Start ()
	{
	    // MAIN_PLAYER must be set before packs_init, which moves it to start_pos.
	    gameController=GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
	    MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
	    packs_init();
        anim_set_levels();
        // Reset after the packs are shown, so a fresh count starts with this instance.
        packs_current=0;
       
       
	    if (particles) 
	    {
	        particles.SetActive(true);
	    }
	    
	    // init1 must size bools before ST0 can run FINISH_short.
	    init1();
	    
	    if (WHEN_ON)
        {
            WHEN_I_SAY();
        }
	}
	void packs_init()
	{
	    MAIN_PLAYER.transform.position=start_pos.position;
	    MAIN_PLAYER.transform.rotation=start_pos.rotation;
	    
	    // GameObject.Find sees only active objects, so "PACKS" itself must be active. Its first
	    // four children are hidden before the wanted ones are shown again.
	    for(int i=0;i<4;i++)
	    {
	        GameObject.Find("PACKS").transform.GetChild(i).gameObject.SetActive(false);    
	    }
	    
	    if(packs_game)
	    {
	        for(int kk=0;kk<packs_wanted;kk++)
	        {
	            GameObject.Find("PACKS").transform.GetChild(kk).gameObject.SetActive(true); 
	        }
	    }
	    
	}
	void anim_set_levels()
	{
	    // Worked cases: level 1 sets van_anim and fade2, and the last else sets boolean_1 back to
	    // true. Level 5 sets pick_patient, with boolean_1 false. Level 6 sets fade2, with
	    // boolean_1 false. Levels 2, 3, 7 and 8 set pickDrowner2.
	    int level=PlayerPrefs.GetInt("levelConditions");
	        
	    if(level==1)
	    {
	        boolean_1=false;
	        van_anim=true;
	    }
	    if(level==5)
	    {
	        pick_patient=true;
	    }
	    if(level==1 || level==4 || level==6)
	    {
	        fade2=true;
	    }
	    if(level==2 || level==3 || level==7 || level==8)
	    {
	        pickDrowner2=true;    
	    }	    
	    else if(level==2 || level==5 || level==6)
	    {
	        boolean_1=false;
	    }
	    else
	    {
	        boolean_1=true;
	    }
	    
	}
	
	void init1()
	{
	    // With an empty checkpoints array, size_t is 0 and Update never tests anything.
	    size_t=checkpoints.Length;
	    bools = new bool[size_t];
	    bools.Initialize();     
	}
	
	
	public void WHEN_I_SAY()
	{
	    Invoke("ST0", 0.5f);
	}
	
	void initializer_every_start()
	{
	    // Needs index below checkpoints.Length. FINISH_short runs only when index + 1 < size_t, so
	    // its later call is still in range.
	    particles.transform.position=checkpoints[index].transform.position;
        particles.transform.rotation=checkpoints[index].transform.rotation;
        particles.transform.GetChild(0).gameObject.SetActive(true);
        
        // The marker's first child is hidden at the package checkpoint, where distance does not
        // count.
        if(index==packs_position_index-1 && packs_game)
        {
            particles.transform.GetChild(0).gameObject.SetActive(false);
        }
        
        if(pickDrowner2)
        {
            radius=5.5f;
            particles.transform.GetChild(0).gameObject.SetActive(false);
            
            // FindChild also finds inactive children, so "MMM" can be placed while hidden.
            GameObject mmm=GameObject.Find("ani").transform.FindChild("MMM").gameObject;
            mmm.transform.position=particles.transform.position;
        }   
	}
		
	void ST0()
	{   
	    // del1 stays false while the radius and player are reset, so Update cannot test with stale
	    // values.
	    del1 = false;
        check=false;
        
        // Radius by vehicle name: LARGE_TRUCK 4.5, VAN 3, SHIP 16, BIKE 1.5. Any other name keeps
        // the current radius.
        if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "LARGE_TRUCK")
        {
            radius=4.5f;
        }
        if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "VAN")
        {
            radius=3f;
        }
        if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "SHIP")
        {
            radius=16f;
        }
        if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "BIKE")
        {
            radius=1.5f;
        }
        
        // Re-read from the controller so Update measures from the controller's current player.
        MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
        
        del1=true;
        
        initializer_every_start();
     }
		
	void Update ()
	{
	    // All three must hold: not finished, started, and index still inside the array.
	    if(!check && del1 && index< size_t)
        {
                distance = Vector3.Distance(MAIN_PLAYER.transform.position, checkpoints[index].transform.position);
                
                // At the package checkpoint, position is ignored. For example, with
                // packs_position_index 2 and packs_wanted 3, index 1 clears only on the frame
                // packs_current equals exactly 3.
                if(packs_position_index-1==index && packs_game)
                {
                    if(packs_current==packs_wanted)
                    {
                        if(index+1==size_t)
                        {
                            print("LAST POINT");   
                            FINISH();    
                        }else
                        {
                            print("not     "+index+"   "+size_t); 
                            FINISH_short();
                        }  
                    }
                }else
                {
                    if(distance < radius  )
                    {
                        if(index+1==size_t)
                        {
                            print("LAST POINT");   
                            FINISH();    
                        }
                        else
                        {
                            print("not     "+index+"   "+size_t); 
                            FINISH_short();    
                        } 
                        
                    }    
                }
                
                
                  
        }
	}
	
	void FINISH_short()
	{
	    // The three flags come from disjoint level sets in anim_set_levels, so at most one branch
	    // below fires for a given level.
	    bools[index]=true;
	    
	    print("how many times");
	    
        if(pick_patient)
        {
            gameController.start_fading();
            MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
            MAIN_PLAYER.GetComponent<BikeControl>().activeControl=false;            
            Invoke("afterFadePatient", 1f);
        }
        
        // Skipped at the package checkpoint, so collecting packages never fades the screen.
        if(fade2 && index!=packs_position_index-1 && !pickDrowner2 )
        {
            gameController.start_fading();
            MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
            MAIN_PLAYER.GetComponent<BikeControl>().activeControl=false;
            Invoke("afterFade2", 1f);
        } 

        if(pickDrowner2)
        {
            gameController.start_fading();
            MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
            MAIN_PLAYER.GetComponent<BikeControl>().activeControl=false;
            Invoke("afterFade3", 1f);
        }
	    
        print(" ");
        // index moves on at once, so Update already tracks the next checkpoint during a fade, and
        // afterFade3 later places the marker for that new index.
        index++;
        
        // On pickDrowner2 levels, the marker waits for afterFade3, one second later, after the
        // fade.
        if(!pickDrowner2)
        {
            initializer_every_start();
        }
	}
	void afterFadePatient()
	{
	    // Walks Main/Body/forRagDollM111 under the player. That exact hierarchy must exist, or the
	    // chained .gameObject access throws.
	    GameObject mmm= MAIN_PLAYER.transform.FindChild("Main").gameObject;
	           mmm= mmm.transform.FindChild("Body").gameObject;
	           mmm= mmm.transform.FindChild("forRagDollM111").gameObject;
	           mmm.SetActive(true);
	    
	    // Returns physics and input that FINISH_short took away before the fade.
	    MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
        MAIN_PLAYER.GetComponent<BikeControl>().activeControl=true;
	}
	
	void afterFade2()
	{
	    MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
        MAIN_PLAYER.GetComponent<BikeControl>().activeControl=true;
	}
	void afterFade3()
	{
	    MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
        MAIN_PLAYER.GetComponent<BikeControl>().activeControl=true;
        
        initializer_every_start();
	}
	
    void Animation_play()
    {
        // The pose is saved first so Animation_end can put the player back after it is moved away.
        savePos= MAIN_PLAYER.transform.position;
        saveRot= MAIN_PLAYER.transform.rotation;
        particles_rot_saved= particles.transform.rotation;
        
        
        MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
        MAIN_PLAYER.GetComponent<BikeControl>().activeControl=false;
        
        GameObject ANIM_NEWS= GameObject.Find("0A").transform.FindChild("ANIM_NEWS").gameObject;
        ANIM_NEWS.transform.position=savePos;
        // ANIM_NEWS takes the player's position but the marker's rotation.
        ANIM_NEWS.transform.rotation=particles_rot_saved;
        
        Invoke("Animation_play_2", 0.1f);
    }
    void Animation_play_2()
    {
        // Moves the player to (0, 0, 5) while the clip plays.
        MAIN_PLAYER.transform.position=Vector3.forward*5f;
        GameObject ANIM_NEWS= GameObject.Find("0A").transform.FindChild("ANIM_NEWS").gameObject;
        
        ANIM_NEWS.SetActive(true);
        
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().btnPause_forLevel();
        
        // After 3.2 seconds of scaled time, the clip is hidden and the saved pose is restored.
        Invoke("Animation_end", 3.2f);
    }
    void Animation_end()
    {
        GameObject ANIM_NEWS    =   GameObject.Find("0A").transform.FindChild("ANIM_NEWS").gameObject;
        ANIM_NEWS.SetActive(false);
        
        MAIN_PLAYER.transform.position=savePos;
        MAIN_PLAYER.transform.rotation=saveRot;
        
        // With end_of_scene, the level is passed without resuming play or restoring control.
        if(end_of_scene)
        {
            endIt();   
        }else
        {
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().btnResume_forLevel();
            
            MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
            MAIN_PLAYER.GetComponent<BikeControl>().activeControl=true;    
        }
        
        
    }
	
	
	
	void DEST()
	{
	    // The name is built from the level, for example level 3 gives "PartLevel3". Find returns
	    // only active objects, so an already hidden part is skipped.
	    if (GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")))
        {
            GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")).SetActive(false);
        }

        Destroy(this.gameObject);
	}
	
	void FINISH()
	{
	    
	    // check is set first so Update stops calling FINISH on later frames.
	    check=true;
	    MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
        MAIN_PLAYER.GetComponent<BikeControl>().activeControl=true;
        
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().btnPause_forLevel();
        
	    // Destroying particles means initializer_every_start must not run after this point.
	    Destroy(particles);

        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();

        // The short delay lets LEVEL_PASSED run before this object is destroyed.
        Invoke("DEST", 0.1f);        
	}
	void endIt()
	{
	    
	    GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();

	}
	void DISS()
	{
	    // Same as DEST, but this object is only deactivated, not destroyed.
	    if (GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")))
	    {
	        GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")).SetActive(false);
	    }
	    
        gameObject.SetActive(false);
	}
	
	void DISS1()
	{
        gameObject.SetActive(false);
	}
	
	void vanAnimation_play()
	{
	    // Physics stops first. 0.1 seconds later the player is hidden for the 4.2-second clip.
	    MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
	    Invoke("vanAnimation_play_2", 0.1f);
	}
	
	void vanAnimation_play_2()
	{
        GameObject ANIMATION_GetNews= GameObject.Find("0A").transform.FindChild("ANIMATION-GetNews").gameObject;
        ANIMATION_GetNews.SetActive(true);
        
        MAIN_PLAYER.SetActive(false);
        
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().btnPause_forLevel();
        
        Invoke("vanAnimation_end", 4.2f);
	}
	
	void vanAnimation_end()
	{
        GameObject ANIMATION_GetNews= GameObject.Find("0A").transform.FindChild("ANIMATION-GetNews").gameObject;
        ANIMATION_GetNews.SetActive(false);
        
        // BikeControl was never disabled on this path, so only the Rigidbody is restored below.
        MAIN_PLAYER.SetActive(true);
        
        if(end_of_scene)
        {
            endIt();   
        }else
        {
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().btnResume_forLevel();
            MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
        }
      
   }
}
