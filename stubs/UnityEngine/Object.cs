// Stand-in for Unity: objects, game objects, components and messages, plainly rebuilt so the game's scripts run outside the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string own_name = "";

		public virtual string name { get { return own_name; } set { own_name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool a_null = (object)a == null || a.destroyed, b_null = (object)b == null || b.destroyed;
			if (a_null || b_null) return a_null && b_null;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Returns only the name, unlike Unity, which appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Cloner.Clone(source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is Component) return copy.GetComponent(original.GetType());
			return copy;
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			Frames.destroy_queue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Only components are matched, so asking for GameObject gives an empty array here, while
		/// Unity returns the active game objects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in GameObject.live.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		internal virtual void Kill() { destroyed = true; }
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool is_prefab;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			is_prefab = prefab;
			components.Add(new Transform { game_object = this });
			if (!prefab) live.Add(this);
		}

		/// <summary>Makes an object that is an asset, not part of the level (a prefab): it runs nothing and is not found.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, true); }
		public bool prefab { get { return is_prefab; } }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }
		public void SetActive(bool value) { activeSelf = value; }
		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool in_scene { get { return !is_prefab && !destroyed; } }

		/// <summary>
		/// Matches the whole name only, whereas Unity also accepts a path through children
		/// separated by slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag no object carries gives an empty array here, with no check that the tag is
		/// defined, unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		/// <summary>
		/// Likewise gives null for an undefined tag, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.game_object = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}

		static void Collect(GameObject g, Type type, List<Component> found)
		{
			if (!g.activeInHierarchy && !g.is_prefab) return;
			found.AddRange(g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
			foreach (Transform child in g.transform.children) Collect(child.gameObject, type, found);
		}

		public void SendMessage(string method_name) { Send(method_name, null, false); }
		public void SendMessage(string method_name, object value) { Send(method_name, value, true); }

		void Send(string method_name, object value, bool with_value)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					MethodInfo m = Frames.Find(c.GetType(), method_name, with_value ? 1 : 0) ?? Frames.Find(c.GetType(), method_name, with_value ? 0 : 1);
					if (m == null) continue;
					received = true;
					ParameterInfo[] ps = m.GetParameters();
					object[] args = ps.Length == 0 ? new object[0] : new[] { Convert(value, ps[0].ParameterType) };
					Frames.Call(c, m, args);
				}
			if (!received) Debug.LogError("SendMessage " + method_name + " has no receiver!");
		}

		static object Convert(object value, Type to)
		{
			if (value == null) return to.IsValueType ? Activator.CreateInstance(to) : null;
			if (to.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, to, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal override void Kill()
		{
			if (destroyed) return;
			destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			foreach (Component c in components) c.destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			live.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject game_object;

		public GameObject gameObject { get { return game_object; } }
		public Transform transform { get { return game_object.transform; } }
		public override string name { get { return game_object.name; } set { game_object.name = value; } }
		public string tag { get { return game_object.tag; } set { game_object.tag = value; } }
		public Component GetComponent(Type type) { return game_object.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return game_object.GetComponent<T>(); }
		public Component GetComponent(string type) { return game_object.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return game_object.GetComponentsInChildren(type); }
		public void SendMessage(string method_name) { game_object.SendMessage(method_name); }
		public void SendMessage(string method_name, object value) { game_object.SendMessage(method_name, value); }

		internal override void Kill()
		{
			destroyed = true;
			game_object.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }
	}
}
