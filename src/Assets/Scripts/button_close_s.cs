/*
 * Draws a centred textured button whose caption is APPLY in scene_base and CONTINUE in other
 * scenes, or the Russian equivalents, and calls press on a touch, a left mouse click or the P key.
 * Start reads the language and screen_mode preferences, sets the row to 4 in scene_base, and fills
 * a table of ten resolutions. Update rebuilds the button rectangle from the screen size every
 * frame and handles pointer input only while no tag_message object exists. OnGUI draws the button
 * at the current hover or press scale. press destroys every tag_options object and resumes time,
 * then either tells sound objects to refresh their volume or applies the stored resolution.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class button_close_s : MonoBehaviour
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
	private float value;
	private GameObject[] all_buttons;
	private string text;
	private GameObject[] all_audio;
	private GameObject[] all_enemy;
	private GameObject[] all_barrels;
	private Vector2[] scr_text;
	private float curr_res;
	private string language;
	public button_close_s()
	{
		scale = 1f;
		scr_text = new Vector2[10];
	}
	public virtual void Start()
	{
		// Any language value other than "eng", including a missing key, selects the Russian
		// captions.
		language = PlayerPrefs.GetString("language");
		if (Application.loadedLevelName == "scene_base")
		{
			line_number = 4;
		}
		// Example: on a 1000 px tall screen, height is 76, width is 456, and with line_number 4
		// the button's y is 265 + 304 = 569.
		height = Screen.height * 0.076f;
		width = height * 6f;
		// Screen.width / 2 is integer division, so on an odd screen width the centre rounds down
		// by half a pixel.
		x = (float)(Screen.width / 2) - width / 2f;
		y = Screen.height * 0.265f + height * line_number;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		// These branches move the hit mask so that a mask larger than the drawn button stays
		// centred on it; the mask size is set equal to the drawn size just above.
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
		size = 2000f;
		// OnGUI reads this stored screen_mode value.
		value = PlayerPrefs.GetFloat("screen_mode");
		if (language == "eng")
		{
			if (Application.loadedLevelName == "scene_base")
			{
				text = "APPLY";
			}
			else
			{
				text = "CONTINUE";
			}
		}
		else
		{
			if (Application.loadedLevelName == "scene_base")
			{
				text = "ПРИМЕНИТЬ";
			}
			else
			{
				text = "ПРОДОЛЖИТЬ";
			}
		}
		// press picks an entry from this table by index 0 to 9, using the stored resolution
		// preference.
		scr_text[0] = new Vector2(800f, 600f);
		scr_text[1] = new Vector2(1024f, 768f);
		scr_text[2] = new Vector2(1152f, 864f);
		scr_text[3] = new Vector2(1280f, 720f);
		scr_text[4] = new Vector2(1280f, 768f);
		scr_text[5] = new Vector2(1280f, 800f);
		scr_text[6] = new Vector2(1360f, 768f);
		scr_text[7] = new Vector2(1366f, 768f);
		scr_text[8] = new Vector2(1600f, 900f);
		scr_text[9] = new Vector2(1900f, 1200f);
	}
	public virtual void Update()
	{
		// While a tag_message object exists, the button is neither moved nor given input, but the
		// P key below still works.
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
		{
			height = Screen.height * 0.076f;
			width = height * 6f;
			x = (float)(Screen.width / 2) - width / 2f;
			y = Screen.height * 0.265f + height * line_number;
			mask_width = width;
			mask_height = height;
			mask_x = x;
			mask_y = y;
			lock_width = width / 5f;
			lock_height = height;
			lock_y = y;
			lock_x = x + width - lock_width * 1.5f;
			// time counts up to 5 and stops there, so pointer input is ignored for the first five
			// frames in which no message is shown.
			if (time < 5)
			{
				time++;
			}
			if (time == 5)
			{
				mouse_x = Input.mousePosition.x;
				mouse_y = Screen.height - Input.mousePosition.y;
				// activate becomes 1 the first time a touch begins and is never reset, so touches
				// are tested on every frame after that.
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
				if (activate == 1)
				{
					i = 0;
					while (i < Input.touchCount)
					{
						touch_x = Input.GetTouch(i).position.x;
						touch_y = Screen.height - Input.GetTouch(i).position.y;
						// The touch y value is flipped because touch positions count from the
						// bottom and GUI rectangles count from the top; the strict comparisons
						// mean a touch exactly on an edge misses.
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
				// The mouse test runs after the touch loop. When the mouse is off the button,
				// scale is reset to 1, which overrides a touch highlight set earlier in the same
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
		// The P key calls press even while a message is shown.
		if (Input.GetKeyDown(KeyCode.P))
		{
			press();
		}
	}
	public virtual void FixedUpdate()
	{
	}
	public virtual void OnGUI()
	{
		GUI.depth = -1200;
		// The first transform scales the button image around its own centre. The second transform
		// is multiplied onto it, so the text is scaled by both factors; for example, a 1000 px
		// wide screen gives an extra factor of 1000/2000 = 0.5.
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / size, Screen.width / size), new Vector2((float)(Screen.width / 2), y + height / 2f));
		GUI.color = new Color(1f, 1f, 1f, 1f);
		if (value == 0f)
		{
			// font2 is drawn 3 px down and right as a shadow before the main font, so the main
			// text ends up on top.
			GUI.Label(new Rect(x + 3f, y + 3f, width, height), RuntimeServices.op_Addition(string.Empty, text), font2);
			GUI.Label(new Rect(x, y, width, height), RuntimeServices.op_Addition(string.Empty, text), font);
		}
		else
		{
			GUI.Label(new Rect(x + 3f, y + 3f, width, height), RuntimeServices.op_Addition(string.Empty, text), font2);
			GUI.Label(new Rect(x, y, width, height), RuntimeServices.op_Addition(string.Empty, text), font);
		}
	}
	public virtual void press()
	{
		// Destroys every object tagged tag_options. Time.timeScale is then set back to 1.
		all_buttons = GameObject.FindGameObjectsWithTag("tag_options");
		i = 0;
		for (; i < Extensions.get_length(all_buttons); i++)
		{
			Destroy(all_buttons[i]);
		}
		Time.timeScale = 1f;
		if (Application.loadedLevelName != "scene_base")
		{
			// These objects must exist in the level, because GameObject.Find returns null when no
			// object has that name and calling SendMessage on null throws.
			GameObject.Find("player_car").SendMessage("refresh_volume");
			GameObject.Find("gui").SendMessage("refresh_volume");
			GameObject.Find("music_controller").SendMessage("change_volume");
			all_barrels = GameObject.FindGameObjectsWithTag("tag_barrel");
			i = 0;
			for (; i < Extensions.get_length(all_barrels); i++)
			{
				all_barrels[i].SendMessage("change_volume");
			}
			all_audio = GameObject.FindGameObjectsWithTag("tag_sound");
			i = 0;
			for (; i < Extensions.get_length(all_audio); i++)
			{
				all_audio[i].SendMessage("refresh_volume");
			}
			all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
			i = 0;
			for (; i < Extensions.get_length(all_enemy); i++)
			{
				all_enemy[i].SendMessage("refresh_volume");
			}
		}
		else
		{
			// Outside fullscreen, the stored resolution is not applied.
			if (!Screen.fullScreen)
			{
				return;
			}
			// The stored value is treated as a fraction: for example, 0.5 × 9 = 4.5, which rounds
			// up to index 5, giving 1280×800. Any value that maps outside 0 to 9 indexes past the
			// table and throws.
			curr_res = PlayerPrefs.GetFloat("resolution");
			curr_res = Mathf.Ceil(curr_res * 9f);
			Screen.SetResolution((int)Mathf.Ceil(scr_text[(int)curr_res].x), (int)Mathf.Ceil(scr_text[(int)curr_res].y), true);
		}
	}
	public virtual void Main()
	{
	}
}
