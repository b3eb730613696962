/*
 * Spawns menu traffic at this object's z every few seconds, up to eight vehicles at once. Each
 * pick chooses a random vehicle, a height matched to that vehicle's index, and one of three lane x
 * positions. The count is held in static CarCounter, which MainMenuAIVehicle decrements when it
 * destroys a vehicle.
 */
using UnityEngine;

public class MainMenuAISpawnController : MonoBehaviour 
{
	public GameObject[] TrafficVehicles;
	private GameObject SpawnPosition;
	private float Timer;
	private int TotalCar = 8;
	private	float SpawnWaitTime = 6.0f;
	/// <summary>
	/// Indexed by the same random index as TrafficVehicles, so each entry is the spawn height for
	/// that vehicle prefab. TrafficVehicles needs at least eight entries.
	/// </summary>
	private	float[] PositionY = {8.8f, 5.9f, 0.6f, 4.6f,4.3f,1.5f,7.8f,1.1f};
	private	float[] PositionX = { 163.0f , 180.0f , 192.0f };
	
	public static int CarCounter;
	
	void Start () 
	{
		// A start of 0.1 rounds to zero on the first frame, so the first spawn attempt happens at
		// once.
		Timer = 0.1f;
		CarCounter = 0;
	}
	void Update()
	{
		Timer -= Time.deltaTime;      
		// Fires whenever Timer rounds to zero, i.e. lies in [-0.5, 0.5]. After a reset to 6 that
		// is about 5.5 seconds later.
		if (Mathf.Round(Timer) == 0.0f) 
		{
			int RandomIndex = Random.Range(0, 8);
			float xpos = PositionX[Random.Range(0, 3)];
			float ypos = PositionY[RandomIndex];
			float zpos = transform.position.z;
			if (CarCounter < TotalCar) 
			{
				Instantiate(TrafficVehicles[RandomIndex],new Vector3(xpos, ypos, zpos),Quaternion.identity);
				CarCounter++;
			}
			// The timer resets even when the cap blocks a spawn, so a freed slot waits until the
			// next tick.
			Timer = SpawnWaitTime;
		}
	}
	
}
