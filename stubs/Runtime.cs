// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, log, PlayerPrefs and Resources.
// The host sets the input, the screen size and the platform.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's time, input, screen, application and level loading, logging, integer
	/// PlayerPrefs and cached Resources loading through static fields that the host fills in.
	/// </summary>
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float timeScale = 1;
		/// <summary>
		/// The step is fixed at 0.02 seconds times timeScale in this stub, unlike Unity, where
		/// deltaTime is the measured time since the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public enum KeyCode { Space = 32, Escape = 27, UpArrow = 273, DownArrow = 274 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		// The host holds a key down or lets it go; down and up last one frame
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static bool isEditor = true;
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static bool isLoadingLevel { get { return Engine.pendingLevel >= 0; } }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = Engine.levels.FindIndex(l => l.Key == name); }
		/// <summary>
		/// Sets the quit flag even in the editor, unlike Unity, which ignores Quit in the editor.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quit = true; }
		/// <summary>
		/// Only prints the URL in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// The body is empty in this stub, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	// Kept as key=value lines in a text file
	public static class PlayerPrefs
	{
		public static string filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;
		static string loadedFrom;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null || loadedFrom != filePath)
				{
					loadedFrom = filePath;
					values = !File.Exists(filePath) ? new Dictionary<string, int>()
						: File.ReadAllLines(filePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
				}
				return values;
			}
		}
		public static int GetInt(string key, int defaultValue) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(filePath, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	// Loads from the Resources folder of the build output: an image gives a Texture2D, a .prefab an empty prefab
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (!loaded.TryGetValue(path, out asset))
			{
				string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				string dir = Path.GetDirectoryName(full);
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
				if (file == null) return null;
				string name = Path.GetFileName(path);
				asset = file.EndsWith(".prefab") ? Engine.Prefab(new GameObject(name)) : new Texture2D { name = name };
				loaded[path] = asset;
			}
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
