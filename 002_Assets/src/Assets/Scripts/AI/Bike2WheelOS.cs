/*
 * Checks for obstacles on every physics step by sweeping the attached Rigidbody's colliders
 * forward 10 units and sideways 8 units to each side. Any hit is drawn as a red debug line. Each
 * public probe returns whether something lies in range.
 */
using UnityEngine;

public class Bike2WheelOS : MonoBehaviour {
		
	private float FrontSensorLength = 10.0f;
	private float SideSensorLength = 8.0f;
	/// <summary>
	/// Shared by all three probes; each sweep overwrites it, so read it only right after the probe
	/// that filled it.
	/// </summary>
	private RaycastHit hit;
	
	private void FixedUpdate()
	{
		FrontSensor();
		RightSideSensor();
		LeftSideSensor();
	}
	
	public bool FrontSensor()
	{
		if (rigidbody.SweepTest(transform.forward, out hit, FrontSensorLength))
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);
			return true;
		}
		return false;
	}

	public bool LeftSideSensor()
	{
		if (rigidbody.SweepTest(-transform.right, out hit, SideSensorLength))
		{
			Debug.DrawLine(transform.position , hit.point, Color.red);
			return true;
		}
		return false;
	}
	public bool RightSideSensor()
	{
		if (rigidbody.SweepTest(transform.right, out hit, SideSensorLength))
		{
			Debug.DrawLine(transform.position , hit.point, Color.red);
			return true;
		}
		return false;
	}
}
