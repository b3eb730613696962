/*
 * Each late frame, eases the camera toward a point height above and distance (zoomDistance while
 * ZoomIn) behind the target, closing damping × deltaTime of the gap (about a twelfth at 60 fps),
 * then aims at it.
 */
using UnityEngine;

// The chase camera: behind and above the target, closer while ZoomIn
public class SmoothFollow : MonoBehaviour 
{
	public static bool ZoomIn = false;
	public Transform target;
	public float distance = 30.0f;
	public float zoomDistance = 15.0f;
	public float height = 12.0f;
	public float damping = 5.0f;

	void LateUpdate () 
	{
		if (target == null)
			return;
		float currentDistance = ZoomIn ? zoomDistance : distance;
		Vector3 wantedPosition = target.position - target.forward * currentDistance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wantedPosition, damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
