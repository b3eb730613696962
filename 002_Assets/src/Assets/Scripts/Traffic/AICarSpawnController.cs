/*
 * Spawns traffic ahead of this object: each second, unless the GUIControl beside it reports pause
 * or game over, it places a random prefab in one of three lanes 200 units ahead, while the static
 * CarCounter is below eight.
 */
using UnityEngine;

public class AICarSpawnController : MonoBehaviour 
{
	public GameObject[] TrafficVehicles;
	public float FrontMaxDistance = 300.0f;
	public float BackMaxDistance = 50.0f;
	private float Timer;
	private int TotalCar = 8;
	private	float SpawnWaitTime = 1.0f;
	private	float SpawnDistance = 200.0f;
	private	float[] PositionX = { 164.0f , 178.0f , 194.0f };
	private	float PositionY = 8.8f;
	private GUIControl guiControl;
	
	public static int CarCounter;
	
	void Start () 
	{
		guiControl = gameObject.GetComponent<GUIControl>();
		// The first car comes about 0.1 s after start.
		Timer = 0.1f;
		CarCounter = 0;
	}
	void Update()
	{
		if(guiControl.isPause || guiControl.isGameOver)
			return;

		Timer -= Time.deltaTime;      
		if (Timer <= 0.0f) 
		{
			int RandomIndex = Random.Range(0, TrafficVehicles.Length);
			float xpos = PositionX[Random.Range(0, 3)];
			float zpos = transform.position.z + SpawnDistance;
			if (CarCounter < TotalCar) 
			{
				Instantiate(TrafficVehicles[RandomIndex],new Vector3(xpos, PositionY, zpos),Quaternion.identity);
				CarCounter++;
			}
			Timer = SpawnWaitTime;
		}
	}
}
