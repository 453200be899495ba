// The levels' layouts: the objects each level's scripts look up, with their scripts, public fields, placeholder art and prefabs.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Levels
{
	/// <summary>Lays a level out: a race "scene"+N, a method of this class named after the level, or an empty level.</summary>
	public static void Build(string level)
	{
		int race;
		if (level.StartsWith("scene") && int.TryParse(level.Substring(5), out race)) RaceLevel.Build(race);
		MethodInfo m = typeof(Levels).GetMethod(level, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
		if (m != null) m.Invoke(null, null);
	}

	/// <summary>An object of the level, or a part of a prefab when its parent is one.</summary>
	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject g = parent != null && parent.prefab ? GameObject.Prefab(name) : new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>A prefab: an asset that Instantiate copies into the level.</summary>
	public static GameObject Prefab(string name, string tag = null)
	{
		GameObject g = GameObject.Prefab(name);
		if (tag != null) g.tag = tag;
		return g;
	}

	/// <summary>Adds a script and sets its public fields from "name", value pairs. Pictures and fonts left unset get
	/// a blank placeholder named after the field, as the scene's art would fill them.</summary>
	public static T Add<T>(GameObject g, params object[] fields) where T : Component
	{
		T c = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.GetValue(c) == null && (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(GUIStyle)))
				f.SetValue(c, Value(f.FieldType, f.Name));
		for (int i = 0; i + 1 < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i]).SetValue(c, fields[i + 1]);
		return c;
	}

	/// <summary>A blank placeholder for a picture of the game's art.</summary>
	public static Texture2D Tex(string name) { return new Texture2D(name); }

	/// <summary>n pictures: name0, name1, ...</summary>
	static Texture2D[] Texs(string name, int n) { return Enumerable.Range(0, n).Select(i => Tex(name + i)).ToArray(); }

	/// <summary>A sound prefab.</summary>
	static GameObject Sound(string name)
	{
		GameObject g = Prefab(name);
		g.AddComponent<AudioSource>();
		return g;
	}

	public static object Value(Type type, string text)
	{
		if (type == typeof(Texture2D)) return Tex(text);
		if (type == typeof(GUIStyle)) return new GUIStyle();
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
