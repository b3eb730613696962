// The three levels, built in code as the engine would load them from the scenes (which are not written): only the
// objects, components, fields, tags and names that the scripts look up or read, with blank placeholder assets.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Style names used by Skin; each style gets a blank background texture of the same name, which
	/// GUI calls with no image then report as their texture.
	/// </summary>
	static readonly string[] StyleNames = { "play", "moreGames", "help", "sound", "pause", "pauseMenu", "home", "resume", "restart", "gameOver", "zoom", "exitDialog", "yes", "no", "boost" };
	/// <summary>
	/// The order Car's corner arithmetic assumes: index below 2 at +3 z, even index at -1.5 x;
	/// cutting the first five letters gives FL, FR, RL, RR.
	/// </summary>
	static readonly string[] WheelNames = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };
	/// <summary>
	/// Each row is one traffic prefab: the first type is its driving script, whose name minus its
	/// first two letters names the object; a second type, where given, is added beside it; only
	/// AIVehicle has none and finds its wheels by name.
	/// </summary>
	static readonly Type[][] Traffic = {
		new[] { typeof(AIVehicle) }, new[] { typeof(AIBus), typeof(BusOS) }, new[] { typeof(AIBike2Wheel), typeof(Bike2WheelOS) },
		new[] { typeof(AIBike4Wheel), typeof(Bike4WheelOS) }, new[] { typeof(AIBulldozer), typeof(BulldozerOS) },
		new[] { typeof(AICarLolvo), typeof(CarLolvoOS) }, new[] { typeof(AICarPassied), typeof(CarPassiedOS) },
		new[] { typeof(AICarSUV), typeof(CarSUVOS) }, new[] { typeof(AIPoliceCar), typeof(CarPoliceOS) },
		new[] { typeof(AIRickshaw), typeof(RickShawOS) }, new[] { typeof(AITechnicalTruck), typeof(TechnicalTruckOS) },
		new[] { typeof(AITractor), typeof(TractorOS) }, new[] { typeof(AIVanDeliver), typeof(VanDeliverOS) } };

	public static void Register()
	{
		// Empties any levels from an earlier call, so the three are added once and in this order.
		Engine.levels.Clear();
		Engine.AddLevel("MainMenu", MenuLevel);
		Engine.AddLevel("Game", GameLevel);
		Engine.AddLevel("Parking", ParkingLevel);
	}

	/// <summary>
	/// Assets are blank objects whose only content is their name, which the host prints in place of
	/// the asset.
	/// </summary>
	static T Asset<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

	/// <summary>
	/// The parent is set before the position, so position is taken as a world position: the parent
	/// setter keeps world coordinates and the position setter converts into the parent's frame.
	/// </summary>
	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = position;
		return g;
	}

	static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static GUISkin Skin()
	{
		// A GUI call that passes one of these styles and no texture reports the style's name and a
		// texture of the same name.
		return new GUISkin { customStyles = StyleNames.Select(n => new GUIStyle { name = n, normal = { background = Asset<Texture2D>(n) } }).ToArray() };
	}

	// A traffic vehicle; its wheels are children, found by name or set in the script's Transform fields
	static GameObject Vehicle(string name, Type script, bool wheelsByName)
	{
		GameObject car = Make(name, Vector3.zero);
		car.tag = "TrafficVehicle";
		Component ai = car.AddComponent(script);
		Box(car, new Vector3(12, 6, 14));
		// Public Transform fields of the script, found by reflection; each gets a child named
		// after it when the wheels are not found by name.
		FieldInfo[] fields = script.GetFields().Where(f => f.FieldType == typeof(Transform)).ToArray();
		foreach (string wheel in wheelsByName ? WheelNames : fields.Select(f => f.Name))
		{
			Transform t = Make(wheel, Vector3.zero, car.transform).transform;
			// The child is written into the field of the same name, so the script starts with its
			// Transform fields filled.
			if (!wheelsByName) script.GetField(wheel).SetValue(ai, t);
		}
		return car;
	}

	static void MenuLevel()
	{
		GameObject camera = Make("Main Camera", new Vector3(178, 30, -40));
		MainMenu menu = camera.AddComponent<MainMenu>();
		menu.ButtonSkin = Skin();
		menu.title = Asset<Texture2D>("title");
		menu.soundOn = Asset<Texture2D>("soundOn");
		menu.soundOff = Asset<Texture2D>("soundOff");
		menu.helpDialogue = Asset<Texture2D>("helpDialogue");
		menu.LoadingTexture = Asset<Texture2D>("loading");
		camera.AddComponent<AudioSource>();
		GameObject spawn = Make("AISpawn", new Vector3(178, 8.8f, 0));
		// Eight menu car prefabs, each told to start from the AISpawn object, with VFactor 7.
		spawn.AddComponent<MainMenuAISpawnController>().TrafficVehicles = Enumerable.Range(0, 8).Select(i =>
		{
			GameObject car = Vehicle("MenuCar" + i, typeof(MainMenuAIVehicle), true);
			car.GetComponent<MainMenuAIVehicle>().InitialPosition = spawn;
			car.GetComponent<MainMenuAIVehicle>().VFactor = 7;
			return Engine.Prefab(car);
		}).ToArray();
	}

	static void GameLevel()
	{
		// The player object also carries the GUIControl that AICarSpawnController, added below to
		// this same object, reads for pause and game over.
		GameObject rickshaw = Make("RickShaw", new Vector3(178, 8.8f, 100));
		rickshaw.tag = "Player";
		Box(rickshaw, new Vector3(8, 6, 10));
		rickshaw.AddComponent<Rigidbody>();
		rickshaw.AddComponent<AudioSource>();
		RickShawDrive drive = rickshaw.AddComponent<RickShawDrive>();
		drive.BackLight = Make("BackLight", new Vector3(178, 8.8f, 95), rickshaw.transform);
		drive.BackLight.AddComponent<Renderer>();
		drive.Brake = Asset<Material>("Brake");
		drive.NotBrake = Asset<Material>("NotBrake");
		drive.BoostTexture = Make("BoostButton", Vector3.zero).AddComponent<GUITexture>();
		drive.BrakeTexture = Make("BrakeButton", Vector3.zero).AddComponent<GUITexture>();
		drive.Smoke = Make("Smoke", new Vector3(178, 8.8f, 95), rickshaw.transform).AddComponent<ParticleSystem>();
		drive.CollisionClip = Asset<AudioClip>("collision");
		drive.Spark = Engine.Prefab(new GameObject("Spark"));
		GUIControl gui = rickshaw.AddComponent<GUIControl>();
		gui.ButtonSkin = Skin();
		gui.ScoreSkin = new GUISkin();
		gui.LoadingTexture = Asset<Texture2D>("loading");
		gui.speedOMeter = Asset<Texture2D>("speedOMeter");
		gui.Needle = Asset<Texture2D>("Needle");
		UserInteraction score = rickshaw.AddComponent<UserInteraction>();
		score.score = Make("Score", Vector3.zero).AddComponent<GUIText>();
		score.bestScore = Make("BestScore", Vector3.zero).AddComponent<GUIText>();
		score.scoreValueText = Make("ScoreValue", Vector3.zero).AddComponent<GUIText>();
		score.ScoreClip = Asset<AudioClip>("score");
		// Three empty track prefabs, all at x 178, the middle one of the spawner's lanes 164, 178
		// and 194.
		rickshaw.AddComponent<TerrainController>().TerrainPattern = new[] { "Track0", "Track1", "Track2" }
			.Select(n => Engine.Prefab(Make(n, new Vector3(178, 0, 0)))).ToArray();
		// For example, the AIBus row gives an object named Bus with AIBus, ObstacleSensor, BusOS
		// and a Rigidbody; only the AIVehicle prefab gets a reference to the rickshaw.
		rickshaw.AddComponent<AICarSpawnController>().TrafficVehicles = Traffic.Select(t =>
		{
			GameObject car = Vehicle(t[0].Name.Substring(2), t[0], t[0] == typeof(AIVehicle));
			car.AddComponent<ObstacleSensor>();
			if (t.Length > 1) car.AddComponent(t[1]);
			car.AddComponent<Rigidbody>();
			if (t[0] == typeof(AIVehicle)) car.GetComponent<AIVehicle>().rickshaw = rickshaw;
			return Engine.Prefab(car);
		}).ToArray();
		// The camera starts where SmoothFollow aims: the rickshaw faces +z from z 100, so 30
		// behind is z 70 and 12 above 8.8 is 20.8, and the first frames do not swing it.
		Make("Main Camera", new Vector3(178, 20.8f, 70)).AddComponent<SmoothFollow>().target = rickshaw.transform;
	}

	static void ParkingLevel()
	{
		// This car is driven in the level; the yellow car is built the same way, kept in its
		// YellowCar field and switched off.
		SmallCarControlScript car = Car("SmallCar", new Vector3(1149.69f, 2, 1166.75f), new Vector3(270, 178.3036f, 0));
		car.YellowCar = Car("YellowCar", new Vector3(1015.13f, 2.2f, 1155.31f), new Vector3(358.9618f, 264.9511f, 359.4669f)).transform;
		car.YellowCar.gameObject.active = false;
		// Parking trigger tagged parking, 8 by 1 by 12 centred at z 1150, so it spans z 1144 to
		// 1156, about 17 units toward -z from the car.
		Box(Make("Park_ColiderLevel1", new Vector3(1149.7f, 0, 1150)), new Vector3(8, 1, 12), true).tag = "parking";
		// A one-unit coin trigger between the car and the parking spot, at z 1158.
		Box(Make("Coin", new Vector3(1149.7f, 2, 1158)), Vector3.one, true).tag = "Coin";
		// A solid box 2 wide and 20 long, about 9.7 units toward -x from the car.
		Box(Make("concrete", new Vector3(1140, 2, 1166.75f)), new Vector3(2, 4, 20));
	}

	// A parking car: wheels (facing the car's Y angle: its model is turned about X), park points at its four corners,
	// brake lights and the textures that it draws
	static SmallCarControlScript Car(string name, Vector3 position, Vector3 eulerAngles)
	{
		GameObject g = Make(name, position);
		g.transform.eulerAngles = eulerAngles;
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>();
		Box(g, new Vector3(4, 2, 8));
		SmallCarControlScript car = g.AddComponent<SmallCarControlScript>();
		Type type = typeof(SmallCarControlScript);
		// Every public Texture2D field of the script gets a blank texture named after the field.
		foreach (FieldInfo f in type.GetFields().Where(f => f.FieldType == typeof(Texture2D)))
			f.SetValue(car, Asset<Texture2D>(f.Name));
		for (int i = 0; i < 4; i++)
		{
			// Corners are world offsets from position, not turned by the car's angles: index 0
			// gives (-1.5, 0, +3), 1 (+1.5, 0, +3), 2 (-1.5, 0, -3), 3 (+1.5, 0, -3).
			Vector3 corner = position + new Vector3(i % 2 == 0 ? -1.5f : 1.5f, 0, i < 2 ? 3 : -3);
			GameObject wheel = Make(WheelNames[i], corner, g.transform);
			// Wheels take only the car's Y angle, so their forward stays level while the body's
			// own forward is turned by its X angle; Physics.Roll moves the body along the wheels'
			// mean forward.
			wheel.transform.eulerAngles = new Vector3(0, eulerAngles.y, 0);
			type.GetField(WheelNames[i]).SetValue(car, wheel.AddComponent<WheelCollider>());
			type.GetField(WheelNames[i] + "Trans").SetValue(car, wheel.transform);
			// Substring(5) turns WheelFL into FL, so this fills FLParkObj with a child at that
			// wheel's corner; the script needs WheelXX, WheelXXTrans and XXParkObj fields for all
			// four, or GetField gives null and SetValue throws.
			type.GetField(WheelNames[i].Substring(5) + "ParkObj").SetValue(car, Make(WheelNames[i].Substring(5) + "ParkObj", corner, g.transform).transform);
		}
		car.brakeLightleft = Make("BrakeLightLeft", position, g.transform);
		car.brakeLightleft.AddComponent<Renderer>();
		car.brakeLightRight = Make("BrakeLightRight", position, g.transform);
		car.brakeLightRight.AddComponent<Renderer>();
		car.style = new GUIStyle { name = "hud" };
		return car;
	}
}
