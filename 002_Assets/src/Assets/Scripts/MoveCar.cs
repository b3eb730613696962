/*
 * Ramps forward speed up to maxSpeed and steers sideways from device tilt, scaled by the share of
 * top speed reached.
 */
using UnityEngine;
public class MoveCar : MonoBehaviour
{
    private float CurrentSpeed;
    public float maxSpeed;
    public float acceleration;

    void Start()
    {
        CurrentSpeed = 0;
    }

    void Update()
    {
        if (CurrentSpeed < maxSpeed) {
            CurrentSpeed += acceleration * Time.deltaTime;
        } else if (CurrentSpeed > maxSpeed) {
            CurrentSpeed = maxSpeed;
        }
        float Y_Pos = 0f;
        if (Mathf.Abs(Input.acceleration.x) > 0.01f)
        {
            // Tilt below 0.01 is ignored. At full speed, a tilt of 0.5 gives 20 units per second
            // sideways.
            Y_Pos = Input.acceleration.x * CurrentSpeed / maxSpeed * 40;
        }
        transform.Translate(new Vector3(Y_Pos * Time.deltaTime, 0, CurrentSpeed * Time.deltaTime));
    }
}
