/*
 * Dims the whole screen with a translucent black texture and shows a music credits line in English
 * or Russian, chosen once in Start from the saved language.
 */
using System;
using UnityEngine;

[System.Serializable]
public class options_set_s : MonoBehaviour
{
	public Texture2D black;

	public GUIStyle font;

	private string language;

	public virtual void Start()
	{
		language = PlayerPrefs.GetString("language");
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void OnGUI()
	{
		// Depth -1000 sits behind the buttons at -1200, because lower GUI depth draws on top.
		GUI.depth = -1000;
		GUI.color = new Color(1f, 1f, 1f, 0.8f);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
		// Only the exact language value "eng" gives the English line. Anything else gives Russian.
		if (language == "eng")
		{
			GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "Music By: audionautix.com, Kevin MacLeod", font);
		}
		else
		{
			GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "Авторы музыки: audionautix.com, Kevin MacLeod", font);
		}
	}
}
