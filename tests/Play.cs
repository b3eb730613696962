// Plays the example's levels on the engine stand-in as the host does: frames, held keys, axes, touches and clicks
// on what OnGUI drew. Each test starts as a fresh run of the game, with its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play(int level)
	{
		PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Time.time = 0;
		Time.timeScale = 1;
		Input.held.Clear();
		Input.down.Clear();
		Input.up.Clear();
		Input.axes.Clear();
		Input.touches = new Touch[0];
		Input.acceleration = Vector3.zero;
		Device(false);
		AudioListener.pause = false;
		Engine.quit = false;
		SmoothFollow.ZoomIn = false;
		Level_Control.Levelno = 0;
		SmallCarControlScript.Total_Score = 0;
		UnityEngine.Random.seed = 7;
		Levels.Register();
		Engine.Load(level);
		Run();
	}

	protected static void Run(int frames = 1)
	{
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	protected static void Device(bool device)
	{
		Application.isEditor = !device;
		Application.platform = device ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
	}

	protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

	protected static GameObject[] Named(string name) { return Engine.objects.Where(o => o.name == name && o.activeInHierarchy).ToArray(); }

	// The last frame's draw call with that style, texture or text
	protected static Draw Drawn(string name) { return Engine.draws.FirstOrDefault(d => d.style == name || d.texture == name || d.text == name); }

	// A click in the middle of what was drawn under that name, played in the next frame
	protected static void Press(string name)
	{
		Draw d = Drawn(name);
		Assert.NotNull(d);
		Engine.click = new Vector2(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2);
		Run();
	}

	protected static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Run();
		Input.SetKey(key, false);
	}

	// One touch at a point given from the top left, as the GUI rects are
	protected static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, Screen.height - y) } };
	}

	protected static GameObject Wall(Vector3 position, Vector3 size)
	{
		GameObject wall = new GameObject("Wall");
		wall.transform.position = position;
		wall.AddComponent<BoxCollider>().size = size;
		return wall;
	}

	protected static object Field(object script, string name)
	{
		return script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
	}

	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
