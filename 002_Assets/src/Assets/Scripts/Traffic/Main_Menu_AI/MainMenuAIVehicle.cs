/*
 * Moves a menu traffic vehicle straight ahead at a fixed 1.5 units per frame, spinning its wheels.
 * It stops dead whenever a forward ray finds something within 40 units. Each frame it clamps
 * itself to the road band and removes itself once it is 1000 units past InitialPosition or has
 * fallen below y 0. On removal it decrements MainMenuAISpawnController.CarCounter so the spawner
 * can replace it.
 */
using UnityEngine;

public class MainMenuAIVehicle : MonoBehaviour 
{
	private float CurrentSpeed;
	private float SpeedVertical = 1.5f;
	private int RPM_Factor = 10;
	private GameObject WheelFL;
	private GameObject WheelFR;
	private GameObject WheelRL;
	private GameObject WheelRR;
	
	private float TargetTrack;
	private bool isSteering = false;
	private bool isBrake = false;
	public GameObject InitialPosition;
	private float LeftTrack = 164.0f;
	private float CenterTrack = 178.0f;
	private float RightTrack= 194.0f;
	private Vector3 DistanceFromInitialPosition;
	private float MaxDistance = 1000.0f;
	private float PositionY = 8.8f;
	public float VFactor;
	
	void  Start () 
	{
		CurrentSpeed = SpeedVertical;
		// Wheels are looked up by exact child name. A missing one leaves its field null, and
		// rotating it in AccelerateVehicle would then throw.
		WheelFL = GetChildGameObject(this.gameObject, "WheelFL");
		WheelFR = GetChildGameObject(this.gameObject , "WheelFR");
		WheelRL = GetChildGameObject(this.gameObject , "WheelRL");
		WheelRR = GetChildGameObject(this.gameObject , "WheelRR");
	}
	void Update () 
	{
		// Movement uses the speed set last frame; the sensors and braking below only affect the
		// next frame's move.
		AccelerateVehicle();
		Sensors();
		BrakingEffect();
		SetPosition();
		
		DistanceFromInitialPosition = transform.position - InitialPosition.transform.position; 
		if(DistanceFromInitialPosition.z > MaxDistance)
		{
			Destroy(this.gameObject);
			MainMenuAISpawnController.CarCounter--;
		}
		
		else if(gameObject.transform.position.y < 0)
		{
			Destroy(this.gameObject);
			MainMenuAISpawnController.CarCounter--;
		}	
	}
	private void AccelerateVehicle()
	{
		if(!isBrake)
		{
			// Wheels turn 10 degrees per frame about local x while moving, and they stop turning
			// when braking.
			WheelFL.transform.Rotate(-RPM_Factor, 0, 0);
			WheelFR.transform.Rotate(-RPM_Factor, 0, 0);
			
			WheelRL.transform.Rotate(-RPM_Factor, 0, 0);
			WheelRR.transform.Rotate(-RPM_Factor, 0, 0);
		}
		transform.Translate(0, 0, CurrentSpeed);
	}
	private void BrakingEffect()
	{
		if(isBrake)
		{
			CurrentSpeed = 0.0f;
		}
		else
		{
			CurrentSpeed = SpeedVertical;
		}
	}
	private void Sensors()
	{
		float ObstacleSensorLength = 40.0f;
		RaycastHit hit;
		// The ray starts VFactor units ahead of the vehicle's centre along its facing, so each
		// prefab can set how far in front its probe begins.
		Vector3 posFront = transform.position + transform.forward * VFactor;
		
		if (Physics.Raycast(posFront, transform.forward, out hit, ObstacleSensorLength))
		{
			Debug.DrawLine(posFront, hit.point, Color.red);
			// Braking is all-or-nothing: any hit within 40 units sets speed to 0, and a clear ray
			// restores the full 1.5.
			isBrake =  true;
		}
		else
		{
			isBrake = false;
		}
	}
	private void SetPosition()
	{ 
		// Keeps x within 164 to 194. A vehicle spawned in the 163 lane is pushed to 164 on its
		// first frame.
		if(transform.position.x < LeftTrack)
		{
			transform.position = new Vector3(LeftTrack, transform.position.y, transform.position.z);  
		}
		if(transform.position.x > RightTrack)
		{
			transform.position = new Vector3(RightTrack, transform.position.y, transform.position.z);  
		}
		// Caps height at 8.8 so vehicles cannot rise above the road band. Falling is not clamped
		// here; dropping below y 0 removes the vehicle instead.
		if(transform.position.y > PositionY)
		{
			transform.position = new Vector3(transform.position.x, PositionY, transform.position.z);  
		}
	}
	public GameObject GetChildGameObject(GameObject ParentGameObject ,  string ChildName)
	{
		// GetComponentsInChildren includes the parent's own Transform and searches all
		// descendants; the first name match wins.
		Transform[] children = ParentGameObject.transform.GetComponentsInChildren<Transform>();
		foreach (Transform childTransform in children)
		{
			if (childTransform.gameObject.name == ChildName)
			{
				return childTransform.gameObject;
			}
		}
		return null;
	}
}
