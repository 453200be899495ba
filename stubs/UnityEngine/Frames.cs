// Stand-in for Unity: the frame loop and level loading, driven by a host program (a small driver API, not Unity's own).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Frames
	{
		/// <summary>Called by the host to lay a level's objects out when it is loaded.</summary>
		public static Action<string> build_level;
		/// <summary>Every console line (Debug.Log, errors, exceptions) goes here.</summary>
		public static Action<string> console = Console.WriteLine;
		public static bool quit;
		public static int frame_count;
		/// <summary>Frames a second, the host's (50 by default); fixed steps keep their own 50 a second, so a frame may have none, one or several.</summary>
		public static int rate = 50;
		static int fixed_due;
		internal static readonly List<KeyValuePair<Object, float>> destroy_queue = new List<KeyValuePair<Object, float>>();
		internal static string pending_level;
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Forgets every object and starts the given level at once (the first level, or a test's).</summary>
		public static void Start(string level)
		{
			foreach (GameObject g in GameObject.live.ToArray()) g.Kill();
			destroy_queue.Clear();
			quit = false;
			Input.Reset();
			Time.timeScale = 1f;
			Time.time = 0f;
			rate = 50;
			fixed_due = 0;
			LoadNow(level);
		}

		static void LoadNow(string level)
		{
			foreach (GameObject g in GameObject.live.ToArray()) g.Kill();
			destroy_queue.Clear();
			GUI.drawn.Clear();
			Application.loadedLevelName = level;
			if (build_level != null) build_level(level);
		}

		/// <summary>Runs one frame: Start, the fixed steps due (FixedUpdate, physics contacts), Update, OnGUI, destroys, level load.</summary>
		public static void Step()
		{
			if (quit) return;
			frame_count++;
			List<MonoBehaviour> all = Scripts();
			foreach (MonoBehaviour b in all)
				if (!b.started && Live(b))
				{
					b.started = true;
					Invoke(b, "Main");
					Invoke(b, "Start");
				}
			all = all.Where(b => b.started).ToList();
			if (Time.timeScale != 0f)
			{
				// Fixed steps ignore timeScale unless it is zero. In Unity a timeScale of 0.5 also
				// halves how often FixedUpdate runs.
				for (fixed_due += 50; fixed_due >= rate; fixed_due -= rate)
				{
					foreach (MonoBehaviour b in all) if (Live(b)) Invoke(b, "FixedUpdate");
					Physics.Step();
				}
			}
			foreach (MonoBehaviour b in all) if (Live(b)) Invoke(b, "Update");
			GUI.drawn.Clear();
			// OnGUI runs once a frame here. Unity calls it at least twice a frame, for layout and
			// repaint, and again for input events.
			foreach (MonoBehaviour b in all)
				if (Live(b))
				{
					GUI.ResetState();
					Invoke(b, "OnGUI");
				}
			Time.time += Time.deltaTime;
			foreach (KeyValuePair<Object, float> d in destroy_queue.ToArray())
				if (d.Value <= Time.time)
				{
					destroy_queue.Remove(d);
					d.Key.Kill();
				}
			Input.EndFrame();
			if (pending_level != null)
			{
				string level = pending_level;
				pending_level = null;
				LoadNow(level);
			}
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !quit; i++) Step();
		}

		internal static void Quit()
		{
			if (quit) return;
			foreach (MonoBehaviour b in Scripts()) Invoke(b, "OnApplicationQuit");
			quit = true;
		}

		static List<MonoBehaviour> Scripts()
		{
			return GameObject.live.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a callback by name, with or without its one argument, as Unity does.</summary>
		internal static void Invoke(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name, 1);
			if (m != null) Call(c, m, new[] { arg });
			else if ((m = Find(c.GetType(), name, 0)) != null) Call(c, m, new object[0]);
		}

		internal static void Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				System.Diagnostics.StackFrame frame = new System.Diagnostics.StackTrace(inner, false).GetFrames().FirstOrDefault();
				string where = frame != null && frame.GetMethod() != null ? " (at " + frame.GetMethod().DeclaringType.Name + "." + frame.GetMethod().Name + ")" : "";
				console(inner.GetType().Name + ": " + inner.Message + where);
			}
		}
	}

	/// <summary>Instantiate's copy of a hierarchy: components with their fields, references inside the original pointed at the copy.</summary>
	static class Cloner
	{
		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Make(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			return copy;
		}

		static GameObject Make(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			g.tag = source.tag;
			g.activeSelf = source.activeSelf;
			map[source] = g;
			map[source.transform] = g.transform;
			if (parent != null)
			{
				g.transform.parent_transform = parent;
				parent.children.Add(g.transform);
			}
			foreach (Component c in source.components.Skip(1)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children) Make(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engine && !f.IsPublic) continue;
					if (f.Name == "children" || f.Name == "parent_transform" || f.Name == "started") continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null && map.ContainsKey(o)) return map[o];
			Array array = value as Array;
			if (array != null && !array.GetType().GetElementType().IsValueType)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
