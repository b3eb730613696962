/*
 * Plays traffic scenarios with the AI vehicle prefabs and checks driving, wheel turning, sensor
 * ranges, lane changes, braking and removal. Each test places cars with Place at y 8.8 on lanes x
 * 164, 178 and 194, builds walls with Wall and calls Run between steps. Each case destroys its
 * cars and walls before the next one, so later cases start without leftover obstacles. The
 * constructor disables the spawn controller, holds the down arrow and keeps the controller's
 * TrafficVehicles as the prefab list that every Place call uses.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TrafficTests : Play
{
	readonly GameObject[] prefabs;

	public TrafficTests() : base(1)
	{
		Find<AICarSpawnController>().enabled = false;
		Input.SetKey(KeyCode.DownArrow, true);
		prefabs = Find<AICarSpawnController>().TrafficVehicles;
	}

	static GameObject Place(GameObject prefab, float x, float z)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 8.8f, z), Quaternion.identity);
	}

	/// <summary>
	/// Picks the first prefab with exactly that name; First throws if none matches.
	/// </summary>
	GameObject Place(string name, float x, float z) { return Place(prefabs.First(p => p.name == name), x, z); }

	[Fact]
	public void EveryTypeDrivesOnTurnsItsWheelsAndLeavesABlockedLeftLane()
	{
		foreach (GameObject prefab in prefabs)
		{
			GameObject car = Place(prefab, 164, 200);
			Run(2);
			// GetComponentsInChildren lists the car's own transform first, so Skip(1) leaves only
			// child transforms, and each of them must change its rotation.
			Transform[] wheels = car.transform.GetComponentsInChildren<Transform>().Skip(1).ToArray();
			Quaternion[] turned = wheels.Select(w => w.localRotation).ToArray();
			float z = car.transform.position.z;
			Run();
			Assert.True(car.transform.position.z > z, prefab.name);
			Assert.All(wheels, (w, i) => Assert.NotEqual(turned[i], w.localRotation));
			// The wall stands 12 ahead in lane 164; after Run(40) the car must be in lane 178,
			// within 0.7.
			GameObject wall = Wall(car.transform.position + new Vector3(0, 0, 12), new Vector3(4, 6, 2));
			Run(40);
			Assert.Equal(178, car.transform.position.x, 0.7f);
			Object.Destroy(car);
			Object.Destroy(wall);
			Run();
		}
	}

	[Fact]
	public void SensorsReportWhatIsWithinTheirRange()
	{
		foreach (GameObject prefab in prefabs)
		{
			GameObject car = Place(prefab, 178, 200);
			// The first MonoBehaviour is skipped, and every later one is treated as a sensor.
			MonoBehaviour[] sensors = car.GetComponents<MonoBehaviour>().Skip(1).ToArray();
			foreach (MonoBehaviour sensor in sensors)
			{
				// ObstacleSensor casts a sphere from the centre; the *OS sensors sweep the car's box from its sides
				bool sphere = sensor is ObstacleSensor;
				// Range is the sensor length plus the reach of its cast; for example, a length of
				// 10 on an ObstacleSensor gives 10.5, so the wall centres are 11 or 12 and their
				// near faces 10 or 11.
				float front = (float)Field(sensor, "FrontSensorLength") + (sphere ? 0.5f : 7);
				float side = (float)Field(sensor, "SideSensorLength") + (sphere ? 0.5f : 6);
				Assert.False(Sense(sensor, "FrontSensor"), sensor.GetType().Name);
				Assert.False(Sense(sensor, "LeftSideSensor") || Sense(sensor, "RightSideSensor"));
				foreach (float gap in new[] { -0.5f, 0.5f })
				{
					Vector3 at = car.transform.position;
					// Each wall is 2 thick, so its near face sits at range plus gap: gap -0.5 is
					// inside range and must be sensed, while +0.5 is outside and must not be.
					GameObject ahead = Wall(at + new Vector3(0, 0, front + gap + 1), new Vector3(2, 2, 2));
					GameObject left = Wall(at - new Vector3(side + gap + 1, 0, 0), new Vector3(2, 2, 2));
					GameObject right = Wall(at + new Vector3(side + gap + 1, 0, 0), new Vector3(2, 2, 2));
					Assert.Equal(gap < 0, Sense(sensor, "FrontSensor"));
					Assert.Equal(gap < 0, Sense(sensor, "LeftSideSensor"));
					Assert.Equal(gap < 0, Sense(sensor, "RightSideSensor"));
					Object.Destroy(ahead);
					Object.Destroy(left);
					Object.Destroy(right);
					Run();
				}
			}
			Object.Destroy(car);
			Run();
		}
	}

	static bool Sense(MonoBehaviour sensor, string name) { return (bool)sensor.GetType().GetMethod(name).Invoke(sensor, null); }

	[Fact]
	public void ABlockedCarChangesToAFreeLaneOrBrakes()
	{
		Assert.Equal(178, Steer(194, false, false), 0.7f);
		Assert.Equal(194, Steer(178, true, false), 0.7f);
		Assert.Equal(164, Steer(178, false, true), 0.7f);
		GameObject car = Place("Vehicle", 164, 200);
		// At 164 with the right lane walled, no lane is free, so the car must stay at 164 and stop
		// at z 201.5.
		Block(car, false, true);
		Run(5);
		Assert.Equal(164, car.transform.position.x);
		Assert.Equal(201.5f, car.transform.position.z, 3);
	}

	[Fact]
	public void ACarBlockedInTheCentreWithBothSidesFreeTakesEitherSide()
	{
		// Eight fixed seeds make the random choice repeatable; the rounded lanes must include both
		// 164 and 194 and nothing else.
		float[] lanes = Enumerable.Range(0, 8).Select(seed =>
		{
			UnityEngine.Random.seed = seed;
			return (float)System.Math.Round(Steer(178, false, false));
		}).ToArray();
		Assert.Contains(164f, lanes);
		Assert.Contains(194f, lanes);
		Assert.All(lanes, x => Assert.Contains(x, new[] { 164f, 194f }));
	}

	// Where a car starting at x, blocked ahead and perhaps on either side, ends up
	float Steer(float x, bool leftBlocked, bool rightBlocked)
	{
		GameObject car = Place("Vehicle", x, 200);
		GameObject[] walls = Block(car, leftBlocked, rightBlocked);
		Run(60);
		float lane = car.transform.position.x;
		Object.Destroy(car);
		foreach (GameObject wall in walls) Object.Destroy(wall);
		Run();
		return lane;
	}

	static GameObject[] Block(GameObject car, bool left, bool right)
	{
		Vector3 at = car.transform.position;
		// The side walls are 8 off and 40 long in z, so they cover the neighbouring lane; unused
		// sides are null and filtered out, so callers destroy only walls that were built.
		return new[] {
			Wall(at + new Vector3(0, 0, 12), new Vector3(2, 6, 2)),
			left ? Wall(at + new Vector3(-8, 0, 0), new Vector3(2, 6, 40)) : null,
			right ? Wall(at + new Vector3(8, 0, 0), new Vector3(2, 6, 40)) : null }.Where(w => w != null).ToArray();
	}

	[Fact]
	public void CarsAreRemovedOutOfRangeBelowTheGroundOrHitJustAfterTheyAppear()
	{
		float z = Find<RickShawDrive>().transform.position.z;
		GameObject ahead = Place("Bus", 164, z + 250), behind = Place("Vehicle", 194, z), low = Place("Tractor", 178, z + 100);
		GameObject old = Place("Bus", 178, z + 200);
		Run(2);
		// The counter is read after all four cars exist, so the drop of exactly 3 counts only the
		// moved cars.
		int count = AICarSpawnController.CarCounter;
		// The cars move to 301 ahead, 55 behind, and below the ground at y -1.
		ahead.transform.position = new Vector3(164, 8.8f, z + 301);
		behind.transform.position = new Vector3(194, 8.8f, z - 55);
		low.transform.position = new Vector3(178, -1, z + 100);
		Run();
		Assert.True(ahead.destroyed && behind.destroyed && low.destroyed);
		Assert.Equal(count - 3, AICarSpawnController.CarCounter);
		Run(60);
		// A new car placed on top of the bus must be removed while the bus stays.
		GameObject young = Place("CarSUV", 178, old.transform.position.z);
		Run();
		Assert.True(young.destroyed);
		Assert.False(old.destroyed);
	}
}
