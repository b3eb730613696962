/*
 * Drives one computer-controlled traffic truck along three fixed lanes and moves it each frame by
 * fixed per-frame offsets. Update clamps the position, moves the truck, decides on lane changes
 * and sets braking, in that order. It then removes the truck once its z distance from the object
 * named RickShaw falls outside the spawn controller's window, or once it drops below y 0.
 * SteeringControl reads the ObstacleSensor on the same object and sets the flags and sideways
 * speed that the next frame's move and BrakingEffect use. Every removal lowers the shared static
 * AICarSpawnController.CarCounter by one.
 */
using UnityEngine;
public class AITechnicalTruck : MonoBehaviour {
    private float CurrentSpeed;
    public Transform WheelFL;
    public Transform WheelFR;
    public Transform WheelM1L;
    public Transform WheelM1R;
    public Transform WheelM2L;
    public Transform WheelM2R;
    public Transform WheelRL;
    public Transform WheelRR;
    private float SpeedHorizontal = 0.6f;
    private float SpeedVertical = 0.7f;
    private float CurrentSpeedVertical;
    private float CurrentSpeedHorizontal;
    private int RPM_Factor = 10;
    private ObstacleSensor obstacleSensor;
    /// <summary>
    /// Lane centres on world x. SteeringControl counts the truck as in a lane within 6 units of its
    /// centre, and SetPosition keeps x between the outer two.
    /// </summary>
    float LeftTrack = 164f;
    float CenterTrack = 178f;
    float RightTrack = 194f;
    float PositionY = 8.8f;
    float TargetTrack;
    bool isSteering = false;
    bool isBrake = false;
    GameObject UserVehicle;
    Vector3 DistanceFromUserVehicle;
    AICarSpawnController SpawnController;
    float DestroyCounter = 0;
    void Start () {
        obstacleSensor = gameObject.GetComponent<ObstacleSensor>();
        SpawnController = FindObjectOfType<AICarSpawnController>();
        UserVehicle = GameObject.Find("RickShaw");
        CurrentSpeedVertical = SpeedVertical;
        CurrentSpeedHorizontal = 0f;
    }
    void Update () {
        DestroyCounter += Time.deltaTime;
        SetPosition();
        AccelerateVehicle();
        SteeringControl();
        BrakingEffect();
        DistanceFromUserVehicle = transform.position-UserVehicle.transform.position;
        // Only the z gap counts here. The else keeps one frame from lowering CarCounter twice when
        // both removal conditions hold.
        if (DistanceFromUserVehicle.z>SpawnController.FrontMaxDistance||DistanceFromUserVehicle.z<-SpawnController.BackMaxDistance)
        {
            Destroy(gameObject);
            AICarSpawnController.CarCounter--;
        }
        else if (gameObject.transform.position.y<0)
        {
            Destroy(gameObject);
            AICarSpawnController.CarCounter--;
        }
    }
    void AccelerateVehicle () {
        WheelFL.Rotate(-RPM_Factor, 0, 0);
        WheelFR.Rotate(-RPM_Factor, 0, 0);
        WheelM1L.Rotate(-RPM_Factor, 0, 0);
        WheelM1R.Rotate(-RPM_Factor, 0, 0);
        WheelM2L.Rotate(-RPM_Factor, 0, 0);
        WheelM2R.Rotate(-RPM_Factor, 0, 0);
        WheelRL.Rotate(-RPM_Factor, 0, 0);
        WheelRR.Rotate(-RPM_Factor, 0, 0);
        // Moves along the truck's own axes by per-frame amounts, so the real speed depends on
        // frame rate. Forward motion is 0.7 per frame unless braked.
        transform.Translate(CurrentSpeedHorizontal, 0, CurrentSpeedVertical);
    }
    void SteeringControl () {
        // Braking is asked for whenever something is ahead and no lane change is running. If a
        // change starts below, the brake still holds for this frame. On the next frame isSteering
        // sends control to the else branch, which releases it, so the truck keeps moving forward
        // while it changes lanes.
        if (obstacleSensor.FrontSensor() && !isSteering) {
            isBrake = true;
            if (transform.position.x >= LeftTrack-6 && transform.position.x <= LeftTrack+6) {
                if (obstacleSensor.RightSideSensor()) {
                    isBrake = true;
                } else {
                    CurrentSpeedHorizontal = SpeedHorizontal;
                    TargetTrack = CenterTrack;
                    isSteering = true;
                }
            }
            if (transform.position.x >= RightTrack-6 && transform.position.x <= RightTrack+6) {
                if (obstacleSensor.LeftSideSensor()) {
                    isBrake = true;
                } else {
                    CurrentSpeedHorizontal = -SpeedHorizontal;
                    TargetTrack = CenterTrack;
                    isSteering = true;
                }
            }
            if (transform.position.x >= CenterTrack-6 && transform.position.x <= CenterTrack+6) {
                if (obstacleSensor.LeftSideSensor() && obstacleSensor.RightSideSensor()) {
                    isBrake = true;
                } else {
                    if (obstacleSensor.LeftSideSensor()) {
                        CurrentSpeedHorizontal = SpeedHorizontal;
                        TargetTrack = RightTrack;
                        isSteering = true;
                    } else if (obstacleSensor.RightSideSensor()) {
                        CurrentSpeedHorizontal = -SpeedHorizontal;
                        TargetTrack = LeftTrack;
                        isSteering = true;
                    } else {
                        // When both sides are clear, the centre lane picks a side at random.
                        // Random.Range with int bounds returns 0 or 1, so 1 goes left and 0 goes
                        // right.
                        int RandomValue = Random.Range(0, 2);
                        if (RandomValue == 1) {
                            TargetTrack = LeftTrack;
                            CurrentSpeedHorizontal = -SpeedHorizontal;
                        } else {
                            TargetTrack = RightTrack;
                            CurrentSpeedHorizontal = SpeedHorizontal;
                        }
                        isSteering = true;
                    }
                }
            }
        } else {
            isBrake = false;
        }
        // Arrival counts within one step of the target. Moving from 164 toward 178 at 0.6 per
        // frame reaches 177.8 after 23 frames, which lies inside 177.4–178.6, so sideways motion
        // stops.
        if (transform.position.x >= TargetTrack-SpeedHorizontal && transform.position.x <= TargetTrack+SpeedHorizontal) {
            CurrentSpeedHorizontal = 0;
            isSteering = false;
        }
    }
    void SetPosition () {
        // x is clamped to the outer lane centres. y is only capped from above, so the truck can
        // still fall and be removed below 0.
        if (transform.position.x < LeftTrack) {
            transform.position = new Vector3(LeftTrack, transform.position.y, transform.position.z);
        }
        if (transform.position.x > RightTrack) {
            transform.position = new Vector3(RightTrack, transform.position.y, transform.position.z);
        }
        if (transform.position.y > PositionY) {
            transform.position = new Vector3(transform.position.x, PositionY, transform.position.z);
        }
    }
    void BrakingEffect () {
        if (isBrake) {
            CurrentSpeedVertical = 0;
        } else {
            CurrentSpeedVertical = SpeedVertical;
        }
    }
    void OnCollisionEnter(Collision other) {
        // Destroy takes effect at the end of the frame. Clearing enabled stops a second collision
        // from lowering CarCounter again for the same truck.
        if (other.gameObject.tag=="TrafficVehicle"&&DestroyCounter<1f&&enabled)
        {
            Destroy(gameObject);
            AICarSpawnController.CarCounter--;
            enabled = false;
        }
    }
}
