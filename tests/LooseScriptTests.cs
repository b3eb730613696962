using UnityEngine;
using Xunit;

// The scripts that no level holds, on an object of their own
public class LooseScriptTests : Play
{
	public LooseScriptTests() : base(2) { Engine.objects.Clear(); }

	[Fact]
	public void MoveCarSpeedsUpToMaxSpeedAndTiltMovesItSideways()
	{
		MoveCar car = new GameObject("Car").AddComponent<MoveCar>();
		car.maxSpeed = 2;
		car.acceleration = 10;
		Run(20);
		float z = car.transform.position.z;
		Run();
		Assert.Equal(2 * 0.02f, car.transform.position.z - z, 3);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Run();
		Assert.Equal(0.4f, car.transform.position.x, 3);
	}

	[Fact]
	public void TestDrivesAWheelFromTheAxes()
	{
		Test test = new GameObject("Car").AddComponent<Test>();
		test.WheelF = new GameObject("Wheel").AddComponent<WheelCollider>();
		Input.axes["Vertical"] = 0.5f;
		Input.axes["Horizontal"] = -1;
		Run(2);
		Assert.Equal(500, test.WheelF.motorTorque);
		Assert.Equal(-10, test.WheelF.steerAngle);
	}
}
