using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	public MenuTests() : base(0) { }

	static GameObject[] Cars() { return Engine.objects.Where(o => o.GetComponent<MainMenuAIVehicle>() != null).ToArray(); }

	[Fact]
	public void CameraTurnsAndTheButtonsShowHelpFlipSoundOpenTheStoreAndPlay()
	{
		Quaternion turned = Find<MainMenu>().transform.rotation;
		Run();
		Assert.NotEqual(turned, Find<MainMenu>().transform.rotation);

		Press("help");
		Assert.NotNull(Drawn("helpDialogue"));
		Key(KeyCode.Escape);
		Assert.Null(Drawn("helpDialogue"));
		Assert.Null(Drawn("exitDialog"));

		Press("sound");
		Run();
		Assert.Equal(1, PlayerPrefs.GetInt("sound", 0));
		Assert.Equal("soundOn", Drawn("sound").texture);
		Assert.False(AudioListener.pause);
		Press("sound");
		Run();
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Assert.Equal("soundOff", Drawn("sound").texture);
		Assert.True(AudioListener.pause);

		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Output(() => Press("moreGames")));
		Press("play");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeOpensTheExitDialogWhoseNoClosesItAndYesQuits()
	{
		Key(KeyCode.Escape);
		Assert.NotNull(Drawn("exitDialog"));
		Assert.Equal(0, Time.timeScale);
		Press("no");
		Run();
		Assert.Null(Drawn("exitDialog"));
		Assert.Equal(1, Time.timeScale);
		Key(KeyCode.Escape);
		Press("yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OnlyAStationaryTouchClosesHelp()
	{
		Press("help");
		Touch(TouchPhase.Moved, 400, 240);
		Run();
		Assert.NotNull(Drawn("helpDialogue"));
		Touch(TouchPhase.Stationary, 400, 240);
		Run();
		Assert.Null(Drawn("helpDialogue"));
	}

	[Fact]
	public void MenuTrafficDrivesOnInTheLanesAndIsRemovedPast1000OrBelowTheGround()
	{
		Assert.Equal(1, MainMenuAISpawnController.CarCounter);
		Run();
		Transform first = Cars()[0].transform;
		float z = first.position.z;
		Run();
		Assert.Equal(z + 1.5f, first.position.z, 3);
		Assert.InRange(first.position.x, 164, 194);
		Assert.InRange(first.position.y, 0, 8.8f);

		Run(700);
		Assert.True(first.gameObject.destroyed);
		Assert.Equal(Cars().Length, MainMenuAISpawnController.CarCounter);
		Cars()[0].transform.position = new Vector3(178, -1, 10);
		int count = MainMenuAISpawnController.CarCounter;
		Run();
		Assert.Equal(count - 1, MainMenuAISpawnController.CarCounter);
		Assert.Equal(count - 1, Cars().Length);
	}

	[Fact]
	public void MenuTrafficStopsBehindAnObstacleAndCountsAtMostEight()
	{
		Wall(new Vector3(178, 5, 30), new Vector3(60, 12, 2));
		Run(60 * 50);
		Assert.Equal(8, MainMenuAISpawnController.CarCounter);
		Assert.Equal(8, Cars().Length);
		Assert.All(Cars(), car => Assert.InRange(car.transform.position.z, 0, 1.5f));
	}
}
