/*
 * Applies vertical input as motor torque and horizontal input as steering angle to one wheel.
 */
using UnityEngine;
public class Test : MonoBehaviour {
    public WheelCollider WheelF;
	void Start () {
		
	}
	void Update () {
        WheelF.motorTorque = 1000 * Input.GetAxis("Vertical");
        WheelF.steerAngle = 10*Input.GetAxis("Horizontal");
    }
}
