/*
 * Flashes a full-screen text message that fades out. set_text shows it at full opacity, and each
 * fixed step lowers alpha by 0.05 until it is no longer above zero, which takes about 20 steps.
 * OnGUI draws a shadow copy in font2, offset by 3 px, under the main text in font.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_info_s : MonoBehaviour
{
	public GUIStyle font;

	public GUIStyle font2;

	private float alpha;

	private float font_size;

	private float x;

	private float y;

	private float width;

	private float height;

	private string text;

	public button_info_s()
	{
	}

	public virtual void Start()
	{
		// Text scales by Screen.height / 500, for example 2.16 at 1080 px.
		font_size = 500f;
	}

	public virtual void FixedUpdate()
	{
		x = 0f;
		y = 0f;
		width = Screen.width;
		height = Screen.height;
		if (!(alpha <= 0f))
		{
			alpha -= 0.05f;
		}
	}

	public virtual void OnGUI()
	{
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(Screen.width / 2, y + height / 2f));
		GUI.color = new Color(1f, 1f, 1f, alpha);
		GUI.Label(new Rect(x + 3f, y + 3f, width, height), text, font2);
		GUI.Label(new Rect(x, y, width, height), text, font);
	}

	public virtual void set_text(string value)
	{
		text = value;
		alpha = 1f;
	}

	public virtual void Main()
	{
	}
}
