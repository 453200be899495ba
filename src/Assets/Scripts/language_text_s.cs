/*
 * Draws the "Language:" caption, or its Russian equivalent, scaled with the screen height. The
 * language is read on the first FixedUpdate and read again whenever update_lang is received.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class language_text_s : MonoBehaviour
{
	public GUIStyle font;
	private string language;
	private int one_load;
	private float font_size;
	public language_text_s()
	{
		font_size = 800f;
	}
	public virtual void Start()
	{
	}
	public virtual void FixedUpdate()
	{
		// Until the first FixedUpdate runs, language is null, so OnGUI shows the Russian text.
		if (one_load == 0)
		{
			one_load = 1;
			language = PlayerPrefs.GetString("language");
		}
	}
	public virtual void OnGUI()
	{
		// The scale factor is Screen.height / 800, for example 1.35 on a 1080 px screen, with the
		// pivot at the bottom-left corner of the screen.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(0f, Screen.height));
		if (language == "eng")
		{
			GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "Language:", font);
		}
		else
		{
			GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "Язык:", font);
		}
	}
	public virtual void update_lang()
	{
		language = PlayerPrefs.GetString("language");
	}
	public virtual void Main()
	{
	}
}
