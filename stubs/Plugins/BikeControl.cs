// Stand-in for the BikeControl vehicle asset: while activeControl is on and its Rigidbody is not
// kinematic it drives its object forward or back from the accelerations and turns it by
// steerAmount; speed reports how fast, in units a second.
using System;
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	const float TopSpeed = 20f, Acceleration = 10f, TurnRate = 60f;

	public float accelFwd, accelBack, steerAmount;
	public bool activeControl = true;
	public float speed;

	void Update()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (!activeControl || (body && body.isKinematic)) { speed = 0f; return; }
		float wanted = (accelFwd + accelBack) * TopSpeed;
		float step = Acceleration * Time.deltaTime;
		speed = Math.Abs(wanted - speed) <= step ? wanted : speed + Math.Sign(wanted - speed) * step;
		transform.Rotate(new Vector3(0f, steerAmount * TurnRate * Time.deltaTime * Math.Sign(speed), 0f));
		transform.Translate(new Vector3(0f, 0f, speed * Time.deltaTime));
	}
}
