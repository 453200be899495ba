/*
 * Shows a modal message with a translucent full-screen backdrop and centred text, pausing game
 * time while it is open. button_mode must be set before the first Update: 1 spawns an ok button, 2
 * spawns no and yes buttons. That Update spawns the buttons and hands each of them this object. A
 * button reports back through my_result. Once result is non-empty, Update destroys every
 * tag_message object and forwards the result to the host set by get_host as message_result.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class message_s : MonoBehaviour
{
	private int mode;

	private string text;

	private float font_size;

	private int i;

	private GameObject my_host;

	private string result;

	private int start_in_step;

	public GUIStyle font;

	public Texture2D back;

	public GameObject message_ok;

	public GameObject message_yes;

	public GameObject message_no;

	public message_s()
	{
	}

	public virtual void Start()
	{
		result = string.Empty;
		font_size = 1000f;
		// Update still runs while timeScale is 0, so the buttons' input keeps working; FixedUpdate
		// stops.
		Time.timeScale = 0f;
	}

	public virtual void Update()
	{
		// The step counter makes button creation happen only on the first Update.
		if (start_in_step == 0)
		{
			start_in_step++;
			if (mode == 1)
			{
				((GameObject)Instantiate(message_ok, Vector3.zero, Quaternion.Euler(0f, 0f, 0f))).SendMessage("set_base", gameObject);
			}
			if (mode == 2)
			{
				((GameObject)Instantiate(message_no, Vector3.zero, Quaternion.Euler(0f, 0f, 0f))).SendMessage("set_base", gameObject);
				((GameObject)Instantiate(message_yes, Vector3.zero, Quaternion.Euler(0f, 0f, 0f))).SendMessage("set_base", gameObject);
			}
		}
		if (result != string.Empty)
		{
			GameObject[] messages = GameObject.FindGameObjectsWithTag("tag_message");
			for (i = 0; i < messages.Length; i++)
			{
				Destroy(messages[i]);
			}
			my_host.SendMessage("message_result", result);
		}
	}

	public virtual void button_mode(int value)
	{
		mode = value;
	}

	public virtual void OnGUI()
	{
		GUI.depth = -1000;
		GUI.color = new Color(1f, 1f, 1f, 0.9f);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), back);
		// Text scales by Screen.height / 1000, for example 1.08 at 1080 px, around a pivot 45% of
		// the way down the screen.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(Screen.width / 2, Screen.height * 0.45f));
		GUI.Label(new Rect(0f, Screen.height * 0.3f, Screen.width, Screen.height * 0.3f), text, font);
		GUI.Label(new Rect(0f, Screen.height * 0.3f, Screen.width, Screen.height * 0.3f), text, font);
	}

	public virtual void set_text(string value)
	{
		text = value;
	}

	public virtual void get_host(GameObject value)
	{
		my_host = value;
	}

	public virtual void my_result(string value)
	{
		result = value;
	}

	public virtual void Main()
	{
	}
}
