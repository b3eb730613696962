using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RoadTests : Play
{
	readonly RickShawDrive drive;
	readonly GUIControl gui;
	readonly UserInteraction score;

	public RoadTests() : base(1)
	{
		drive = Find<RickShawDrive>();
		gui = Find<GUIControl>();
		score = Find<UserInteraction>();
	}

	// Traffic only where a test puts it
	void NoTraffic() { Find<AICarSpawnController>().enabled = false; }

	GameObject Traffic(string name, float x, float z)
	{
		GameObject prefab = Find<AICarSpawnController>().TrafficVehicles.First(v => v.name == name);
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 8.8f, z), Quaternion.identity);
	}

	[Fact]
	public void SpeedRisesBoostsBrakesSteersAndSetsLightSmokeAndEngineVolume()
	{
		NoTraffic();
		Run(200);
		Assert.InRange(drive.CurrentSpeed, 1, 1.01f);
		Input.SetKey(KeyCode.UpArrow, true);
		Run(300);
		Assert.Equal(2.5f, drive.CurrentSpeed, 3);
		Assert.True(drive.Smoke.enableEmission);
		Assert.Equal(1, drive.audio.volume, 3);
		Input.SetKey(KeyCode.UpArrow, false);
		Input.SetKey(KeyCode.DownArrow, true);
		Run(50);
		Assert.Equal(1.5f, drive.CurrentSpeed, 2);
		Assert.Equal("Brake", drive.BackLight.renderer.material.name);
		Assert.False(drive.Smoke.enableEmission);
		Assert.Equal(0.2f + 1.5f / 2.5f * 0.8f, drive.audio.volume, 2);
		Input.SetKey(KeyCode.DownArrow, false);
		float x = drive.transform.position.x;
		Input.axes["Horizontal"] = 1;
		Run();
		Assert.Equal("NotBrake", drive.BackLight.renderer.material.name);
		Assert.True(drive.transform.position.x > x);
	}

	[Fact]
	public void OnADeviceTouchesOnTheBoostAndBrakeTexturesDriveAndTiltSteers()
	{
		NoTraffic();
		Device(true);
		Run(200);
		Touch(TouchPhase.Stationary, 760, 400);
		Run(100);
		Assert.True(drive.CurrentSpeed > 1.5f);
		Touch(TouchPhase.Ended, 760, 400);
		Run();
		Touch(TouchPhase.Stationary, 100, 100);
		float speed = drive.CurrentSpeed;
		Run(10);
		Assert.Equal(speed - 0.2f, drive.CurrentSpeed, 2);
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3(0.5f, 0, 0);
		float x = drive.transform.position.x;
		Run();
		Assert.True(drive.transform.position.x > x);
	}

	[Fact]
	public void ACollisionStopsTheRickshawPutsSparksAndEndsTheGameASecondLater()
	{
		NoTraffic();
		Run(100);
		Wall(drive.transform.position + new Vector3(0, 0, 8), new Vector3(10, 6, 2));
		while (Named("Spark(Clone)").Length == 0) Run();
		Assert.True(drive.CurrentSpeed < 0.01f);
		Assert.Equal("collision", drive.audio.lastOneShot.name);
		Assert.InRange(Named("Spark(Clone)")[0].transform.position.z, drive.transform.position.z, drive.transform.position.z + 9);
		Run(48);
		Assert.False(gui.isGameOver);
		Run(2);
		Assert.True(gui.isGameOver);
	}

	[Fact]
	public void PassingATrafficVehicleFloatsAScoreThatIsAddedToTheScore()
	{
		NoTraffic();
		Traffic("Bulldozer", 194, 160);
		Input.SetKey(KeyCode.UpArrow, true);
		bool floated = false;
		for (int i = 0; i < 300 && score.CurrentScore == 0; i++)
		{
			Run();
			floated |= score.scoreValueText.text.Trim() != "";
		}
		Assert.True(floated);
		Assert.True(score.CurrentScore > 0);
		Assert.Equal("Score: " + score.CurrentScore.ToString("F0"), score.score.text);
		Assert.Equal("score", score.audio.lastOneShot.name);
	}

	[Fact]
	public void OnlyGainingOnATrafficVehicleScoresOnEitherSide()
	{
		NoTraffic();
		Run(200);
		Traffic("Bike2Wheel", 194, drive.transform.position.z);
		Wall(drive.transform.position + new Vector3(-12, 0, 2), new Vector3(6, 6, 30));
		Run(20);
		Assert.Equal(0, (float)Field(score, "scoreValue"));
		Traffic("Bulldozer", 164, drive.transform.position.z + 40);
		Run(80);
		Assert.True((float)Field(score, "scoreValue") + score.CurrentScore > 0);
	}

	[Fact]
	public void PauseMenuPausesResumesRestartsAndGoesHome()
	{
		Press("pause");
		Assert.True(gui.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Drawn("pauseMenu"));
		GameObject[] traffic = Engine.objects.Where(o => o.tag == "TrafficVehicle").ToArray();
		Run(100);
		Assert.Empty(Engine.objects.Where(o => o.tag == "TrafficVehicle").Except(traffic));
		Press("resume");
		Assert.False(gui.isPause);
		Assert.Equal(1, Time.timeScale);
		Key(KeyCode.Escape);
		Assert.True(gui.isPause);
		Press("restart");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(gui.gameObject, GameObject.Find("RickShaw"));
		Run();
		Press("pause");
		Press("home");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameOverShowsTheScoresAndKeepsTheBestAcrossARestart()
	{
		NoTraffic();
		gui.transform.position = new Vector3(178, 8.8f, 350);
		gui.isGameOver = true;
		Run();
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Drawn("Distance Covered: 250m"));
		Assert.NotNull(Drawn("Overtake Score: 0"));
		Assert.NotNull(Drawn("Total Score: 250"));
		Assert.NotNull(Drawn("Best Score: 250"));
		Assert.Equal(250, PlayerPrefs.GetInt("BestScore", 0));
		Press("restart");
		Run();
		Assert.Equal("Best: 250", Find<UserInteraction>().bestScore.text);
		Find<GUIControl>().isGameOver = true;
		Run();
		Assert.NotNull(Drawn("Best Score: 250"));
		Assert.Equal(250, PlayerPrefs.GetInt("BestScore", 0));
		Press("home");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheNeedleTurnsWithTheSpeedAndSoundFollowsTheSetting()
	{
		NoTraffic();
		Run(200);
		Assert.Equal(72, Drawn("Needle").angle, 0);
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetInt("sound", 1);
		Run();
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void TheTileBehindIsRemovedAndARandomOneAddedAtTheFarEnd()
	{
		NoTraffic();
		float[] tiles = { 0, 320, 640, 960, 1280 };
		Assert.Equal(tiles, Tiles());
		for (int tile = 1; tile <= 2; tile++)
		{
			drive.transform.position = new Vector3(178, 8.8f, tile * 320 + 10);
			Run();
			drive.transform.position = new Vector3(178, 8.8f, tile * 320 + 70);
			Run();
			tiles = tiles.Skip(1).Concat(new float[] { tiles[4] + 320 }).ToArray();
			Assert.Equal(tiles, Tiles());
		}
	}

	static float[] Tiles()
	{
		return Engine.objects.Where(o => o.name.StartsWith("Track")).Select(o => o.transform.position.z).OrderBy(z => z).ToArray();
	}

	[Fact]
	public void TrafficOfEveryTypeAppearsAheadInTheLanesAndIsCountedUpToTheMaximum()
	{
		Input.SetKey(KeyCode.DownArrow, true);
		var seen = new System.Collections.Generic.HashSet<GameObject>();
		for (int i = 0; i < 5000 && seen.Select(o => o.name).Distinct().Count() < 13; i++)
		{
			Run();
			GameObject[] traffic = Engine.objects.Where(o => o.tag == "TrafficVehicle").ToArray();
			Assert.Equal(traffic.Length, AICarSpawnController.CarCounter);
			Assert.InRange(traffic.Length, 0, 8);
			foreach (GameObject car in traffic.Where(seen.Add))
			{
				Assert.Contains(car.transform.position.x, new[] { 164f, 178f, 194f });
				Assert.InRange(car.transform.position.z - drive.transform.position.z, 0, 300);
			}
		}
		Assert.Equal(13, seen.Select(o => o.name).Distinct().Count());
	}

	[Fact]
	public void TheCameraFollowsBehindAndAboveAndTheZoomButtonBringsItCloser()
	{
		NoTraffic();
		Transform camera = Find<SmoothFollow>().transform;
		Run(300);
		float far = drive.transform.position.z - camera.position.z;
		Assert.True(far > 0 && camera.position.y > drive.transform.position.y);
		Assert.True(Vector3Dot(camera.forward, (drive.transform.position - camera.position).normalized) > 0.999f);
		Press("zoom");
		Run(100);
		Assert.True(drive.transform.position.z - camera.position.z < far - 10);
		Press("zoom");
		Run(100);
		Assert.Equal(far, drive.transform.position.z - camera.position.z, 1);
	}

	static float Vector3Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
}
