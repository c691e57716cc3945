/*
 * Turns a press-and-hold UI control into a value from 0 to 1 and writes it to the player's
 * BikeControl. The object's name picks the role: Forward, Backward, Left1 or Right1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Controller_bike_zee : MonoBehaviour,IPointerUpHandler, IPointerDownHandler {
	
	public GameObject PLAYER;
	public float input;
	public float sensitivity = 5;
	bool pressing;
	bool steer_bool;
	bool valL;
	bool valR;	
	
	public void OnPointerDown (PointerEventData eventData)
	{
		pressing = true;
	}	
	
	public void OnPointerUp (PointerEventData eventData)
	{
		pressing = false;
	}
	
	void Update () 
	{
		if (pressing) 
		{
			// input rises or falls by sensitivity per second; with sensitivity 5, a press reaches
			// 1 after 0.2 seconds.
			input += Time.deltaTime * sensitivity;
		} 
		else 
		{
			input -= Time.deltaTime * sensitivity;
		}
		if (input < 0) {
			input = 0;
		}
		if (input > 1) {
			input = 1;
		}
		if (gameObject.name == "Forward") 
		{
			PLAYER.GetComponent<BikeControl>().accelFwd = input;
		} 
		if (gameObject.name == "Backward") 
		{
			
			if(gameObject.GetComponent<Controller_bike_zee>().input > 0)
			{
				// Any backward input clears forward acceleration and gives accelBack the negated
				// input.
				PLAYER.GetComponent<BikeControl>().accelFwd=0;
				PLAYER.GetComponent<BikeControl>().accelBack = input*-1;
			}
			else
			{
				PLAYER.GetComponent<BikeControl>().accelBack = 0;
			}
		} 
		if (gameObject.name == "Left1") 
		{
			
			// Steering is written only past 0.2, so brief taps don't turn.
			if(input>0.2)
				{
			steer_bool=true;
			PLAYER.GetComponent<BikeControl>().steerAmount = input*-1;
				}
			else
			{
				steer_bool=false;
			}
		}
		if (gameObject.name == "Right1") 
		{
			
			if(input>0.2)
				{
			
			steer_bool=true;
			PLAYER.GetComponent<BikeControl>().steerAmount = input;
				}
			else
			{
				steer_bool=false;
			}
			
		} 
		
		// Every instance re-centres steering whenever both Left1 and Right1 are below 0.1.
		valL=GameObject.Find("Left1").GetComponent<Controller_bike_zee>().input<0.1f;
		valR=GameObject.Find("Right1").GetComponent<Controller_bike_zee>().input<0.1f;
		
		if(valL && valR)
		{
			PLAYER.GetComponent<BikeControl>().steerAmount =0f;
			valL=false;
			valR=false;
		}
	}
}
