/*
 * Probes around the player on every physics step by casting a sphere from the object's position:
 * 15 units forward and 8 units to each side. Unlike a Rigidbody sweep, this casts a fixed
 * 0.5-radius sphere rather than the body's own collider shape. Hits are drawn as red debug lines,
 * and each public probe returns whether its direction is blocked.
 */
using UnityEngine;

public class ObstacleSensor : MonoBehaviour {
	
	private float FrontSensorLength = 15.0f;
	private float SideSensorLength = 8.0f;
	/// <summary>
	/// A 0.5 radius gives each probe a path about one unit wide instead of a zero-width ray.
	/// </summary>
	private	float SphereRadius = 0.5f;
	private RaycastHit hit;
	
	private void FixedUpdate()
	{
		FrontSensor();
		RightSideSensor();
		LeftSideSensor();
	}
	public bool FrontSensor()
	{
		if (Physics.SphereCast(transform.position , SphereRadius, transform.forward, out hit, FrontSensorLength))
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);
			return true;
		}
		return false;
	}
	
	public bool LeftSideSensor()
	{
		if (Physics.SphereCast(transform.position , SphereRadius, -transform.right, out hit, SideSensorLength))
		{
			Debug.DrawLine(transform.position , hit.point, Color.red);
			return true;
		}
		return false;
	}
	public bool RightSideSensor()
	{
		if (Physics.SphereCast(transform.position , SphereRadius,  transform.right, out hit, SideSensorLength))
		{
			Debug.DrawLine(transform.position , hit.point, Color.red);
			return true;
		}
		return false;
	}
}
