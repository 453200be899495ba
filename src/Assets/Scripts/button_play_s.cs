/*
 * Draws the main-menu play button at the left edge, labelled PLAY or its Russian equivalent, and
 * loads scene_missions when it is pressed. Update recomputes the rectangle every frame. It handles
 * touch and mouse input only when no tag_options or tag_message object exists, and only after a
 * five-frame delay. Under the same condition it checks two key chords. F11 with S and D held
 * stores event_open and money values. F12 with S and D held deletes all preferences. Both chords
 * spawn the message prefab and send it text, a button mode and this object as host. Other objects
 * change this button's state through the SendMessage receivers at the end of the class.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class button_play_s : MonoBehaviour
{
	public Texture2D button_image;
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;
	private float scale;
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	public GUIStyle font;
	public GUIStyle font2;
	private float size;
	private float alpha;
	private int alpha_rel;
	private float lock_x;
	private float lock_y;
	private float lock_width;
	private float lock_height;
	public int line_number;
	public GameObject message;
	private string m_result;
	private GameObject my_message;
	private int login;
	private int load;
	private string language;
	private int one_load;
	public button_play_s()
	{
		scale = 1f;
	}
	public virtual void Start()
	{
		// Update overwrites these values on its first frame, so Start's placement only holds until
		// then.
		width = Screen.width * 0.2640002f;
		height = Screen.height * 0.07799998f;
		x = Screen.width * -0.022f;
		y = Screen.height * 0.2940002f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float raz_x = mask_width - width;
			mask_x = mask_x - raz_x / 2f;
		}
		if (mask_height != height)
		{
			float raz_y = mask_height - height;
			mask_y = mask_y - raz_y / 2f;
		}
		size = 1500f;
	}
	public virtual void Update()
	{
		// The language is read on the first Update, not in Start. After that, it changes only when
		// update_lang is received.
		if (one_load == 0)
		{
			one_load = 1;
			language = PlayerPrefs.GetString("language");
		}
		// Example: on a 1920×1080 screen, height is 82.08, width is 492.48 and x is -96, so part
		// of the button lies off the left edge.
		height = Screen.height * 0.076f;
		width = height * 6f;
		x = Screen.width * -0.05f;
		y = Screen.height * 0.265f + height * line_number;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		// Pointer input and the repeat delay are suspended while an options panel or a message is
		// open.
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_options")) == 0 && Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
		{
			lock_width = width / 5f;
			lock_height = height;
			lock_y = y;
			lock_x = x + width - lock_width * 1.5f;
			// Input is ignored until this counter reaches 5, which takes five qualifying frames;
			// after that it stays at 5.
			if (time < 5)
			{
				time++;
			}
			if (time == 5)
			{
				mouse_x = Input.mousePosition.x;
				mouse_y = Screen.height - Input.mousePosition.y;
				if (Input.touchCount > 0)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						activate = 1;
					}
				}
				else
				{
					scale = 1f;
				}
				// activate stays 1 once any touch has begun, so touches are hit-tested on every
				// frame from then on.
				if (activate == 1)
				{
					i = 0;
					while (i < Input.touchCount)
					{
						touch_x = Input.GetTouch(i).position.x;
						touch_y = Screen.height - Input.GetTouch(i).position.y;
						if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
						{
							scale = 1.1f;
							print("pressed");
							if (Input.GetTouch(i).phase == TouchPhase.Began)
							{
								press();
							}
						}
						i++;
					}
				}
				// Mouse hover sets scale 1.05 and a held button sets 1.1. Leaving the button
				// resets scale to 1, which also cancels a touch highlight set earlier in this
				// frame.
				if (!(Screen.height - Input.mousePosition.y <= y) && !(Screen.height - Input.mousePosition.y >= y + height) && !(Input.mousePosition.x <= x) && !(Input.mousePosition.x >= x + width))
				{
					scale = 1.05f;
					if (Input.GetMouseButton(0))
					{
						scale = 1.1f;
					}
					if (Input.GetMouseButtonDown(0))
					{
						press();
					}
				}
				else
				{
					scale = 1f;
				}
			}
		}
		alpha = 0.85f;
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0 && Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_options")) == 0)
		{
			if (Input.GetKeyDown("f11") && Input.GetKey("s") && Input.GetKey("d"))
			{
				// These writes take effect through PlayerPrefs. The message object is told which
				// button mode to use and which object is its host.
				PlayerPrefs.SetInt("event_open", 25);
				PlayerPrefs.SetInt("money", 1000000);
				my_message = (GameObject)Instantiate(message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
				my_message.SendMessage("set_text", "Cheat is activated.\n$1,000,000 earned\nAll levels is opened");
				my_message.SendMessage("button_mode", 1);
				my_message.SendMessage("get_host", gameObject);
			}
			if (Input.GetKeyDown("f12") && Input.GetKey("s") && Input.GetKey("d"))
			{
				// DeleteAll removes every stored key, including the language. The object named
				// id_plugin must exist, or the Find result is null and SendMessage throws.
				PlayerPrefs.DeleteAll();
				my_message = (GameObject)Instantiate(message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
				my_message.SendMessage("set_text", "The game memory and online progress is clear\nPlease restart the game");
				my_message.SendMessage("button_mode", 0);
				my_message.SendMessage("get_host", gameObject);
				GameObject.Find("id_plugin").SendMessage("delete_progress");
			}
		}
	}
	public virtual void FixedUpdate()
	{
	}
	public virtual void OnGUI()
	{
		// A depth of -500 draws behind GUI scripts with lower depth, such as the close button at
		// -1200. The button image is drawn at 85% opacity.
		GUI.depth = -500;
		GUI.color = new Color(1f, 1f, 1f, 0.85f);
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		// The text transform is multiplied onto the button scale. The label is shifted right by
		// width / 2.5, and the pivot sits at that same point.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / size, Screen.width / size), new Vector2(x + width / 2.5f, y + height / 2f));
		GUI.color = new Color(1f, 1f, 1f, 1f);
		if (language == "eng")
		{
			GUI.Label(new Rect(x + 3f + width / 2.5f, y + 3f, width, height), "PLAY", font2);
			GUI.Label(new Rect(x + width / 2.5f, y, width, height), "PLAY", font);
		}
		else
		{
			GUI.Label(new Rect(x + 3f + width / 2.5f, y + 3f, width, height), "КАРЬЕРА", font2);
			GUI.Label(new Rect(x + width / 2.5f, y, width, height), "КАРЬЕРА", font);
		}
	}
	public virtual void press()
	{
		// When login is 0, pressing loads immediately. When login is non-zero, pressing does
		// nothing until was_load has set load to 1.
		if (login == 0)
		{
			Application.LoadLevel("scene_missions");
		}
		else
		{
			if (load == 1)
			{
				Application.LoadLevel("scene_missions");
			}
		}
	}
	public virtual void message_result(string value)
	{
		m_result = value;
	}
	public virtual void was_load()
	{
		load = 1;
	}
	/// <summary>
	/// Stores the login state sent by another object; press checks it.
	/// </summary>
	public virtual void was_login(int value)
	{
		login = value;
	}
	public virtual void update_lang()
	{
		language = PlayerPrefs.GetString("language");
	}
	public virtual void Main()
	{
	}
}
