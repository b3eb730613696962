/*
 * Moves an AI traffic vehicle forward 1.75 units each frame on a road with lane centres at x =
 * 164, 178 and 194. It switches lanes or halts when its ObstacleSensor reports something ahead.
 * Steering state in isSteering, TargetTrack and CurrentSpeedHorizontal is set and cleared only by
 * SteeringControl, and BrakingEffect turns isBrake into the forward speed. The vehicle destroys
 * itself and decrements the static AICarSpawnController.CarCounter when it is out of range of the
 * "RickShaw" object, below y = 0, or in an early collision with traffic.
 */
using UnityEngine;

public class AICarSUV : MonoBehaviour {
	private float CurrentSpeed;
	public Transform WheelFL, WheelFR, WheelRL, WheelRR;
	private float CurrentSpeedVertical;
	private float CurrentSpeedHorizontal;
	private ObstacleSensor obstacleSensor;

	private float TargetTrack;

	private bool isSteering;
	private bool isBrake;

	private float SpeedHorizontal = 0.6f;
	private float SpeedVertical = 1.75f;
	private int RPM_Factor = 10;

	private GameObject UserVehicle;
	private Vector3 DistanceFromUserVehicle;
	private AICarSpawnController SpawnController;

	private float LeftTrack = 164.0f;
	private float CenterTrack = 178.0f;
	private float RightTrack = 194.0f;

	private float PositionY = 8.8f;

	/// <summary>
	/// Time since spawn; a "TrafficVehicle" collision removes the vehicle only while this is below
	/// 1 second.
	/// </summary>
	private float DestroyCounter = 0.0f;
	// Use this for initialization
	void Start () {
		obstacleSensor = gameObject.GetComponent<ObstacleSensor> ();
		SpawnController = FindObjectOfType<AICarSpawnController> ();

		UserVehicle = GameObject.Find ("RickShaw");

		CurrentSpeedVertical = SpeedVertical;
		CurrentSpeedHorizontal = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		DestroyCounter += Time.deltaTime;

		SetPosition ();
		AccelerateVehicle ();
		SteeringControl ();
		// Runs after AccelerateVehicle, so a stop decided this frame takes effect on the next
		// frame's Translate.
		BrakingEffect ();

		DistanceFromUserVehicle = transform.position - UserVehicle.transform.position;
		if (DistanceFromUserVehicle.z > SpawnController.FrontMaxDistance || 
			DistanceFromUserVehicle.z < -SpawnController.BackMaxDistance) {
			Destroy(gameObject);
			AICarSpawnController.CarCounter--;
		}
		else if (gameObject.transform.position.y < 0.0f) {
			Destroy(gameObject);
			AICarSpawnController.CarCounter--;
		}
	}

	void AccelerateVehicle(){
		// Each wheel turns a fixed 10 degrees about its local x axis every frame.
		WheelFL.Rotate(-RPM_Factor, 0.0f, 0.0f);
		WheelFR.Rotate(-RPM_Factor, 0.0f, 0.0f);
		WheelRL.Rotate(-RPM_Factor, 0.0f, 0.0f);
		WheelRR.Rotate(-RPM_Factor, 0.0f, 0.0f);

		transform.Translate(CurrentSpeedHorizontal, 0.0f, CurrentSpeedVertical);
	}

	void SteeringControl(){
		// Lane checks run only when the front sensor fires and no change is in progress. Outer
		// lanes can only move toward the centre; the centre lane prefers whichever side is clear.
		if (obstacleSensor.FrontSensor () && isSteering == false) {
			isBrake = true;

			if(transform.position.x >= LeftTrack - 6.0f && transform.position.x <= LeftTrack + 6.0f){
				if(obstacleSensor.RightSideSensor()){
					isBrake = true;
				}else{
					CurrentSpeedHorizontal = SpeedHorizontal;
					TargetTrack = CenterTrack;
					isSteering = true;
				}
			}

			if(transform.position.x >= RightTrack - 6.0f && transform.position.x <= RightTrack + 6.0f){
				if(obstacleSensor.LeftSideSensor()){
					isBrake = true;
				}else{
					CurrentSpeedHorizontal = -SpeedHorizontal;
					TargetTrack = CenterTrack;
					isSteering = true;
				}
			}

			if(transform.position.x >= CenterTrack - 6.0f && transform.position.x <= CenterTrack + 6.0f){
				if(obstacleSensor.LeftSideSensor() && obstacleSensor.RightSideSensor()){
					isBrake = true;
				}else if(obstacleSensor.LeftSideSensor() == true){
					CurrentSpeedHorizontal = SpeedHorizontal;
					TargetTrack = RightTrack;
					isSteering = true;
				}else if (obstacleSensor.RightSideSensor() == true){
					CurrentSpeedHorizontal = -SpeedHorizontal;
					TargetTrack = LeftTrack;
					isSteering = true;
				}else{
					// 0 or 1, because the int overload of Random.Range excludes 2; 1 means left
					// and 0 means right.
					int RandomValue = Random.Range(0, 2);
					if(RandomValue == 1){
						TargetTrack = LeftTrack;
						CurrentSpeedHorizontal = -SpeedHorizontal;
					}else{
						TargetTrack = RightTrack;
						CurrentSpeedHorizontal = SpeedHorizontal;
					}
					isSteering = true;
				}
			}
		} else{
			isBrake = false;
		}

		// Stops sideways motion once x lies within ±0.6 of TargetTrack, for example 177.8 when
		// heading for 178.
		if (transform.position.x >= TargetTrack - SpeedHorizontal && transform.position.x <= TargetTrack + SpeedHorizontal){
			CurrentSpeedHorizontal = 0.0f;
			isSteering = false;
		}
	}

	/// <summary>
	/// Clamps x to 164–194 and caps y at 8.8; a vehicle below that height is not lifted.
	/// </summary>
	void SetPosition(){
		if (transform.position.x < LeftTrack){
			transform.position = new Vector3(LeftTrack, transform.position.y, transform.position.z);
		}
		if (transform.position.x > RightTrack){
			transform.position = new Vector3(RightTrack, transform.position.y, transform.position.z);
		}
		if (transform.position.y > PositionY){
			transform.position = new Vector3(transform.position.x, PositionY, transform.position.z);
		}
	}

	void BrakingEffect(){
		if (isBrake) {
			CurrentSpeedVertical = 0.0f;
		} else{
			CurrentSpeedVertical = SpeedVertical;
		}
	}

	void OnCollisionEnter(Collision other){
		if (other.gameObject.tag == "TrafficVehicle") {
			// Setting enabled false both stops Update and makes any later contact in the same
			// frame skip the decrement, since Destroy is deferred.
			if(DestroyCounter < 1.0f && enabled){
				Destroy(gameObject);
				AICarSpawnController.CarCounter --;
				enabled = false;
			}
		}
	}
}
