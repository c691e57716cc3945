/*
 * Mouse handling for this collider. A press records an offset and raises ActionDownEvent. Each
 * drag frame sets the shared TOUCH_DRG flag, moves go1 to the cursor's world x and raises
 * ActionMoveEvent. Release shows the cursor and raises ActionUpEvent.
 */
using System;
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class Drag : MonoBehaviour
{
	public GameObject go1;
	private Vector3 screenPoint;
	private Vector3 offset;
	float offz=(-60);
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}


	void OnMouseDrag()
	{
		GameManager.Instance.TOUCH_DRG = true;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);


// Only cursor x strictly between -63 and -57 (offz ± 3) moves go1; elsewhere it stays put. go1
// keeps its y, and its z becomes 0.
if((curPosition.x > -3+offz) && (curPosition.x < 3+offz))
		go1.transform.position = new Vector3(curPosition.x,go1.transform.position.y,0);

		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}


	}

	void OnMouseUp()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}

}
