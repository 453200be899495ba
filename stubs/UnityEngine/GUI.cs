// Stand-in for Unity: immediate-mode GUI. Nothing is rendered; each frame's draw calls are recorded so the host can show what the screen holds.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>One draw call of the frame: a texture's name or a label's text, at its rectangle (GUI coordinates, top-left origin).</summary>
	public class Drawn
	{
		public Rect rect;
		public string text;
		public bool label;
		public Color color;
		public Matrix4x4 matrix;
		/// <summary>The rectangle as GUI.matrix puts it on the screen, when that differs.</summary>
		public override string ToString()
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(rect.x, rect.y, 0f)), b = matrix.MultiplyPoint(new Vector3(rect.x + rect.width, rect.y + rect.height, 0f));
			string shown = new Rect(a.x, a.y, b.x - a.x, b.y - a.y).ToString();
			return (label ? "\"" + text + "\"" : "[" + text + "]") + " " + rect + (shown == rect.ToString() ? "" : " shown " + shown);
		}
	}

	public static class GUI
	{
		/// <summary>What was drawn this frame, in order.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static int depth;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void ResetState()
		{
			depth = 0;
			color = Color.white;
			matrix = Matrix4x4.identity;
		}

		static void Add(Rect rect, string text, bool label)
		{
			drawn.Add(new Drawn { rect = rect, text = text ?? "", label = label, color = color, matrix = matrix });
		}

		public static void DrawTexture(Rect position, Texture image) { Add(position, (object)image == null ? "" : image.name, false); }
		public static void Label(Rect position, string text, GUIStyle style) { Add(position, text, true); }
		public static void SetNextControlName(string name) { }
		public static void FocusControl(string name) { }

		/// <summary>Returns the text with what the host typed since the last frame ("\b" erases), cut to max_length.</summary>
		public static string TextField(Rect position, string text, int max_length, GUIStyle style)
		{
			text = text ?? "";
			foreach (char c in Input.typed)
				text = c == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : text + c;
			Input.typed = "";
			if (text.Length > max_length) text = text.Substring(0, max_length);
			Add(position, text, true);
			return text;
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { Around(pivot, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)); }
		public static void RotateAroundPivot(float angle, Vector2 pivot) { Around(pivot, Quaternion.Euler(0f, 0f, angle), new Vector3(1f, 1f, 1f)); }

		static void Around(Vector2 pivot, Quaternion rotation, Vector3 scale)
		{
			Matrix4x4 to = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(1f, 1f, 1f)), back = Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, new Vector3(1f, 1f, 1f));
			GUI.matrix = to * Matrix4x4.TRS(Vector3.zero, rotation, scale) * back * GUI.matrix;
		}
	}
}
