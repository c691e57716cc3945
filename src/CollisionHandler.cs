/*
 * Ends the game when a collision is reported: each of the three handlers calls into the
 * GamePlayScript on "0_GAME_CONTROLLER" and tweens the "GameOver" object to its local origin with
 * an elastic ease. GameManager.Instance.GAME_OVER_ONCE makes that tween run once, whichever
 * handler gets there first. Only HandleGameOverCollision filters by tag, sets gameover, and
 * freezes audio and time half a second later.
 */
using UnityEngine;
using System.Collections;

public class CollisionHandler : MonoBehaviour {

    public void HandleGameOverCollision(string objectName,string tagName,GameObject obj)
    {
       // Collisions tagged "roads" or "biker" never end the game. The flag is set before anything
       // else, so later calls from any handler skip this block.
       if(!GameManager.Instance.GAME_OVER_ONCE && tagName!="roads" && tagName!="biker" )
        {
             GameManager.Instance.GAME_OVER_ONCE=true;
		
             GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_OFFF();

		     print("scr:      "+obj.transform.name+"          collided by :   "+objectName+"    collided tag by :   "+tagName);
                GameManager.Instance.gameover=true;
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;

            	GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().ColorChangeToZero();
	

       
             iTween.MoveTo(GameObject.Find("GameOver"), iTween.Hash("x", 0.0f, "y", 0.0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));

            // Invoke's delay runs on scaled time. audi88 then pauses audio and sets timeScale to
            // 0, which also halts anything else driven by scaled time.
            Invoke("audi88", 0.5f);

           
            
		
        }
    }
    
    void audi88()
    {
        AudioListener.pause = true;
		Time.timeScale = 0f;
    }

    IEnumerator TimeZero()
    {
        yield return new WaitForSeconds(0.4f);
		AudioListener.pause = true;
		Time.timeScale = 0f;

    }
    public void ship_crash(string objectName,string tagName,GameObject obj)
    {
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_OFFF();

        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
        
         GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().ColorChangeToZero();
	


        
	// The controller calls above run on every call. Only the tween and the flag are guarded. This
	// handler leaves gameover and timeScale unchanged.
	if(!GameManager.Instance.GAME_OVER_ONCE)
        {
            GameManager.Instance.GAME_OVER_ONCE=true;
         iTween.MoveTo(GameObject.Find("GameOver"), iTween.Hash("x", 0.0f, "y", 0.0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
        }
    }

    /// <summary>
    /// Unlike ship_crash, this handler does not make the player's Rigidbody kinematic.
    /// </summary>
    public void DROWN_LAND_VEHICLE(string objectName,string tagName,GameObject obj)
    {
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_OFFF();
        

       GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().ColorChangeToZero();

        if(!GameManager.Instance.GAME_OVER_ONCE)
        {
            GameManager.Instance.GAME_OVER_ONCE=true;
         iTween.MoveTo(GameObject.Find("GameOver"), iTween.Hash("x", 0.0f, "y", 0.0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
        }
        
        
        
       
    }
}
