// The host: Unity's part for one player's game folder. It builds levels, feeds input, runs frames and reports what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	readonly Action<string> print;
	HashSet<string> labels = new HashSet<string>();
	public bool quit { get { return Frames.quit; } }

	/// <summary>A game folder holds game_Data (Application.dataPath, with PlayerPrefs.txt) and the optional splash/ pictures.</summary>
	public Host(string folder, Action<string> print, int seed)
	{
		this.print = print;
		Application.dataPath = Path.Combine(folder, "game_Data").Replace('\\', '/');
		Directory.CreateDirectory(Application.dataPath);
		PlayerPrefs.path = Path.Combine(Application.dataPath, "PlayerPrefs.txt");
		UnityEngine.Random.InitState(seed);
		Screen.SetResolution(1280, 720, false);
		Frames.console = print;
		Frames.build_level = level =>
		{
			labels.Clear();
			print("== level " + level);
			Levels.Build(level);
		};
	}

	public void Start(string level)
	{
		Frames.Start(level);
	}

	/// <summary>Runs one typed command and prints what it brought.</summary>
	public void Do(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		string rest = string.Join(" ", w.Skip(1));
		switch (w[0])
		{
			case "run": Run(w.Length > 1 ? int.Parse(w[1]) : 1); break;
			case "mouse": Mouse(F(w[1]), F(w[2])); break;
			case "click":
				Mouse(F(w[1]), F(w[2]));
				Input.Tap("mouse 0");
				Run(1);
				break;
			case "touch":
				Mouse(F(w[1]), F(w[2]));
				Input.TouchAt(Input.mousePosition);
				Run(1);
				break;
			case "fps": Frames.rate = int.Parse(w[1]); break;
			case "key": Input.Tap(rest); Run(1); break;
			case "hold": Input.Hold(rest); break;
			case "release": Input.Release(rest); break;
			case "scroll": Input.SetAxis("Mouse ScrollWheel", F(w[1])); Run(1); break;
			case "type": Input.Type(rest); Run(1); break;
			case "screen": Screen.SetResolution(int.Parse(w[1]), int.Parse(w[2]), Screen.fullScreen); break;
			case "show": foreach (Drawn d in GUI.drawn) print("  " + d); break;
			case "prefs": foreach (KeyValuePair<string, string> p in PlayerPrefs.All()) print("  " + p.Key + " = " + p.Value); break;
			case "attach": Attach(w[1], w.Skip(2)); Run(1); break;
			case "quit": Application.Quit(); print("== quit"); break;
			default: print("commands: run N, click X Y, touch X Y, mouse X Y, key K, hold K, release K, scroll V, type TEXT, screen W H, fps N, show, prefs, attach CLASS field=value.., quit"); break;
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Top-left screen point, as the GUI counts, to Unity's bottom-left mouse position; the move also feeds the mouse axes.
	void Mouse(float x, float y)
	{
		Vector3 to = new Vector3(x, Screen.height - y, 0f);
		Input.SetAxis("Mouse X", (to.x - Input.mousePosition.x) * 0.1f);
		Input.SetAxis("Mouse Y", (to.y - Input.mousePosition.y) * 0.1f);
		// Steps 1 and 2: FixedUpdate runs once per physics step and holds at 10, so car_init runs
		// exactly once, on the second step. Race logic starts on the third step.
		Input.mousePosition = to;
	}

	public void Run(int frames)
	{
		for (int i = 0; i < frames && !Frames.quit; i++) Frames.Step();
		if (Frames.quit)
		{
			print("== quit");
			return;
		}
		HashSet<string> now = new HashSet<string>(GUI.drawn.Where(d => d.label && d.text.Trim() != "").Select(d => d.text));
		foreach (string text in now.Where(t => !labels.Contains(t))) print("  \"" + text + "\"");
		labels = now;
	}

	// As the editor and its inspector would: a new object of the current level with the script and its public field values.
	void Attach(string class_name, IEnumerable<string> fields)
	{
		Type type = typeof(player_car_s).Assembly.GetType(class_name);
		Component script = (Component)typeof(Levels).GetMethod("Add").MakeGenericMethod(type).Invoke(null, new object[] { new GameObject(class_name), new object[0] });
		foreach (string pair in fields)
		{
			string[] kv = pair.Split('=');
			FieldInfo f = type.GetField(kv[0]);
			f.SetValue(script, Levels.Value(f.FieldType, kv[1]));
		}
	}
}
