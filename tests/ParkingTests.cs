using UnityEngine;
using Xunit;

public class ParkingTests : Play
{
	readonly SmallCarControlScript car;

	public ParkingTests() : base(2) { car = Find<SmallCarControlScript>(); }

	// Puts the car where driving would take it
	void MoveTo(float x, float z) { car.transform.position = new Vector3(x, 2, z); }

	[Fact]
	public void AxesInTheEditorAndPedalsOnADeviceDriveTheWheels()
	{
		Input.axes["Vertical"] = 1;
		Input.axes["Horizontal"] = -1;
		Run();
		Assert.Equal(new[] { 50f, 50f, 50f, 50f }, new[] { car.WheelFL.motorTorque, car.WheelFR.motorTorque, car.WheelRL.motorTorque, car.WheelRR.motorTorque });
		Assert.Equal(-15, car.WheelFR.steerAngle);
		Input.SetKey(KeyCode.Space, true);
		Run();
		Assert.Equal(100, car.WheelRR.brakeTorque);
		Assert.Equal(0, car.WheelRL.motorTorque);
		Assert.Equal(0, car.WheelFL.motorTorque);
		Assert.True(car.brakeLightleft.renderer.enabled && car.brakeLightRight.renderer.enabled);
		Input.SetKey(KeyCode.Space, false);
		Run(2);
		Assert.False(car.brakeLightleft.renderer.enabled);

		Device(true);
		Touch(TouchPhase.Stationary, 736, 396);
		Run(2);
		Assert.Equal(50, car.WheelRL.motorTorque);
		Touch(TouchPhase.Began, 752, 228);
		Run();
		Assert.Equal("GareTexRev", Drawn("GareTexRev").texture);
		Touch(TouchPhase.Stationary, 736, 396);
		Run(2);
		Assert.Equal(-50, car.WheelFL.motorTorque);
		Touch(TouchPhase.Stationary, 612, 396);
		Run(2);
		Assert.Equal(100, car.WheelRL.brakeTorque);
		Assert.Equal(0, car.WheelFL.motorTorque);
		Touch(TouchPhase.Ended, 612, 396);
		Run(2);
		Assert.Equal(0, car.WheelRL.brakeTorque);
	}

	[Fact]
	public void ATouchOutsideEveryControlChangesNothing()
	{
		Device(true);
		Touch(TouchPhase.Began, 400, 240);
		Run();
		Touch(TouchPhase.Stationary, 400, 240);
		Run(2);
		Assert.Equal(0, car.WheelRL.motorTorque);
		Assert.Equal(0, car.WheelRL.brakeTorque);
		Assert.Equal("GareTexFwd", Drawn("GareTexFwd").texture);
	}

	[Fact]
	public void ACoinScoresAndParkingInTheZoneCompletesTheLevelWhoseNextMovesOn()
	{
		// Ground under all: the level completes only once every wheel is over the zone
		Wall(new Vector3(1150, -1, 1160), new Vector3(100, 1, 100));
		Input.axes["Vertical"] = 1;
		Run(100);
		Assert.Equal(1, car.Coins);
		Assert.Equal(100, SmallCarControlScript.Total_Score);
		Assert.Null(GameObject.Find("Coin"));
		Assert.Equal("1", Drawn("1").text);

		string said = Output(() => Run(50));
		Assert.Equal(1, Level_Control.Levelno);
		Assert.NotNull(Drawn("LevelCompTex"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("HZInterstitialAd.show", said);
		Press("NextTex");
		Assert.Equal(new Vector3(1159.42f, 2, 1139.21f), car.transform.position);
		Assert.Equal(1, Time.timeScale);
		Run();
		Assert.False(car.LevelCompleted);
		Assert.All(new[] { "brake", "race", "timer", "Coin", "Heart", "pause" }, texture => Assert.NotNull(Drawn(texture)));
	}

	[Fact]
	public void RestartTakesTheCarBackToItsLevelsStartAndNextAfterLevel3SwitchesToTheYellowCar()
	{
		MoveTo(1149.7f, 1151);
		Run();
		Press("RestartTex");
		Assert.Equal(0, Level_Control.Levelno);
		Assert.Equal(new Vector3(1149.79f, 2, 1159.94f), car.transform.position);

		Level_Control.Levelno = 3;
		car.YellowCar.GetComponent<SmallCarControlScript>().enabled = false;
		GameObject.Find("Park_ColiderLevel1").name = "Park_ColiderLevel3";
		MoveTo(1149.7f, 1151);
		Run();
		Press("NextTex");
		Assert.False(car.gameObject.activeInHierarchy);
		Assert.True(car.YellowCar.gameObject.activeInHierarchy);
		Assert.True(car.YellowCar.GetComponent<SmallCarControlScript>().enabled);
	}

	[Fact]
	public void TheTimerCountsDownFrom40AndEndsTheGameAtZeroAsACrashDoes()
	{
		Assert.NotNull(Drawn("40"));
		Run(1000);
		Assert.NotNull(Drawn("20"));
		while (!GameManager.GAME_OVER) Run();
		Assert.Equal(40, Time.time, 0);
		Assert.NotNull(Drawn("GameOverTex"));

		Press("RestartTex");
		Assert.False(GameManager.GAME_OVER);
		Run();
		Assert.NotNull(Drawn("40"));
		MoveTo(1142, 1166.75f);
		Run();
		Assert.True(GameManager.GAME_OVER);

		// A level loaded 40 s or more after the game began counts down from 40 all the same
		Engine.Load(2);
		Run();
		Assert.NotNull(Drawn("40"));
		Run(2010);
		Assert.True(GameManager.GAME_OVER);
	}

	[Fact]
	public void PauseGameOverAndQuitDialogsOpenAndClose()
	{
		Press("pause");
		Assert.True(GameManager.GAME_PAUSED);
		Assert.Equal(0, Time.timeScale);
		Assert.Single(Named("AdmobInterst(Clone)"));
		Run();
		Assert.NotNull(Drawn("GamePauseTex"));
		Press("ResumeTex");
		Assert.False(GameManager.GAME_PAUSED);
		Assert.Equal(1, Time.timeScale);

		Key(KeyCode.Escape);
		Assert.True(GameManager.GAME_QUIT);
		Assert.NotNull(Drawn("quit"));
		Press("No");
		Assert.False(GameManager.GAME_QUIT);

		GameManager.GAME_OVER = true;
		Run();
		Assert.NotNull(Drawn("GameOverTex"));
		Press("RestartTex");
		Assert.False(GameManager.GAME_OVER);
		Assert.Equal(new Vector3(1149.69f, 2, 1166.75f), car.transform.position);

		Key(KeyCode.Escape);
		Press("Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ALevelStartsNotOverNotPausedAndWithNoQuitDialog()
	{
		GameManager.GAME_OVER = GameManager.GAME_PAUSED = GameManager.GAME_QUIT = true;
		Engine.Load(2);
		Run();
		Assert.False(GameManager.GAME_OVER || GameManager.GAME_PAUSED || GameManager.GAME_QUIT);
		Press("pause");
		GameManager.GAME_OVER = true;
		Run();
		Press("HomeTex");
		Assert.Equal(0, Application.loadedLevel);
	}
}
