// Stand-in for Unity: Time, Screen, Application, Input (fed by the host), PlayerPrefs (kept in a text file), Debug and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time;
		/// <summary>
		/// Fixed at 0.02 and read-only here. Unity has the same default but lets scripts set it.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return timeScale / Frames.rate; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280x720 until the host calls SetResolution, whereas Unity reports the real
		/// window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool full_screen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = full_screen;
		}
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		/// <summary>The game's data folder; the host sets it (a &lt;game&gt;_Data folder under its working folder).</summary>
		public static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "game_Data");
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static void LoadLevel(string name) { Frames.pending_level = name; }
		public static void Quit() { Frames.Quit(); }
	}

	public enum KeyCode { C, P, Return, Escape, LeftShift, RightShift, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), tapped = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { if (index >= touches.Length) throw new ArgumentException("Index out of bounds."); return touches[index]; }

		static string Name(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.LeftShift: return "left shift";
				case KeyCode.RightShift: return "right shift";
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				default: return key.ToString().ToLowerInvariant();
			}
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains("mouse " + button); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }

		// The host's side: keys by Unity's names ("space", "left shift", "mouse 0", ...).
		public static void Hold(string name) { if (held.Add(name)) down.Add(name); }
		public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
		/// <summary>Presses a key for one frame: down now, released after the frame.</summary>
		public static void Tap(string name) { Hold(name); tapped.Add(name); }
		/// <summary>Sets an axis ("Mouse X", "Mouse Y", "Mouse ScrollWheel") for the next frame.</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }
		/// <summary>One touch at a point (bottom-left pixels), Began for the next frame; like Unity's simulated mouse it moves the mouse there and presses the left button.</summary>
		public static void TouchAt(Vector2 at)
		{
			touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
			mousePosition = at;
			Tap("mouse 0");
		}
		internal static string typed = "";
		public static void Type(string text) { typed += text; }

		internal static void Reset()
		{
			held.Clear();
			tapped.Clear();
			typed = "";
			EndFrame();
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			axes.Clear();
			touches = new Touch[0];
			foreach (string name in tapped) Release(name);
			tapped.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>The host chooses the file the values are kept in; what it holds is read at once.</summary>
		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
					}
			}
		}

		static string Get(string key, char type)
		{
			string v;
			return values.TryGetValue(key, out v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
		}

		static void Set(string key, char type, string value)
		{
			values[key] = type + value;
			// Every set rewrites the file at once. Unity keeps changes in memory until
			// PlayerPrefs.Save or a normal quit.
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value.Replace("\n", "\\n")));
		}

		public static int GetInt(string key) { string v = Get(key, 'i'); return v == null ? 0 : int.Parse(v); }
		public static float GetFloat(string key) { string v = Get(key, 'f'); return v == null ? 0f : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key, 's') ?? ""; }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

		public static void DeleteAll()
		{
			values.Clear();
			if (file != null) File.WriteAllText(file, "");
		}

		/// <summary>For the host's listing: every key with its value.</summary>
		public static IEnumerable<KeyValuePair<string, string>> All() { return values.OrderBy(p => p.Key).Select(p => new KeyValuePair<string, string>(p.Key, p.Value.Substring(1))); }
	}

	public static class Debug
	{
		public static void Log(object message) { Frames.console(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Frames.console("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Gizmos { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	/// <summary>
	/// The type is ignored here. Unity adds the required component when this script is added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}

namespace UnityEngine.UI
{
	// The namespace must exist for the scripts' using directives; nothing in it is used.
	internal static class Present { }
}
