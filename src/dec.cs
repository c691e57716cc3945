using UnityEngine;

/// <summary>
/// The crash handler on "DEC _dont del": toDO picks the CollisionHandler entry point for a hit.
/// </summary>
public class dec : CollisionHandler {

	public void toDO(string objectName,string tagName,GameObject obj)
	{
		// "sir" is the vehicle's head; triggerEnviScript reports it only for water.
		if(obj.name=="sir")
		{
			DROWN_LAND_VEHICLE(objectName,tagName,obj);
		}
		else if(tagName=="pack")
		{
			Locations_move_script_with_packages.packs_current++;
			GameObject.Find(objectName).SetActive(false);
		}
		else if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.name=="SHIP")
		{
			ship_crash(objectName,tagName,obj);
		}
		else
		{
			HandleGameOverCollision(objectName,tagName,obj);
		}
	}
}
