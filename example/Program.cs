// The host: registers the levels, loads one (0 by default) and plays it from commands on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Levels.Register();
// The first argument picks the level index; 0 when none is given.
Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (a.Length == 0) continue;
	// Reads argument i as a float in invariant culture, so 0.5 always takes a point; a missing
	// argument throws only when a command reads it.
	Func<int, float> number = i => float.Parse(a[i], CultureInfo.InvariantCulture);
	switch (a[0])
	{
		case "run":
			// number(1) is read on each pass; the loop also stops as soon as the game sets
			// Engine.quit.
			for (int i = 0; i < number(1) && !Engine.quit; i++) Engine.Frame();
			break;
		case "key":
		case "release":
			// The second word must name a KeyCode; key holds it down, release lets it go.
			Input.SetKey(Enum.Parse<KeyCode>(a[1]), a[0] == "key");
			break;
		case "axis":
			Input.axes[a[1]] = number(2);
			break;
		case "tilt":
			Input.acceleration = new Vector3(number(1), 0, 0);
			break;
		case "touch":
			// touch none clears all touches; otherwise one touch with the given phase and position
			// replaces them.
			Input.touches = a[1] == "none" ? new Touch[0] : new[] { new Touch { phase = Enum.Parse<TouchPhase>(a[1]), position = new Vector2(number(2), number(3)) } };
			break;
		case "click":
			// The click waits until a GUI.Button whose drawn rect holds it takes it.
			Engine.click = new Vector2(number(1), number(2));
			break;
		case "editor":
		case "device":
			Application.isEditor = a[0] == "editor";
			Application.platform = Application.isEditor ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
			break;
		case "show":
			Console.WriteLine("level {0} \"{1}\", time {2:F2}", Application.loadedLevel, Application.loadedLevelName, Time.time);
			foreach (Draw d in Engine.draws) Console.WriteLine("  " + d);
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
			{
				GUIText text = o.GetComponent<GUIText>();
				if (text != null) Console.WriteLine("  GUIText {0}: \"{1}\"", o.name, text.text);
				// Lists only behaviours from assemblies other than MonoBehaviour's, and prints no
				// line for an object that has none.
				string scripts = string.Join(", ", o.GetComponents<MonoBehaviour>().Where(b => b.GetType().Assembly != typeof(MonoBehaviour).Assembly).Select(b => b.GetType().Name));
				if (scripts != "") Console.WriteLine("  {0} [{1}] at {2}", o.name, scripts, o.transform.position);
			}
			break;
		default:
			Console.WriteLine("unknown command: " + a[0]);
			break;
	}
}
