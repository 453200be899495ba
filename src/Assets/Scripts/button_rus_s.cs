/*
 * Draws a square image button near the bottom-left corner that switches the stored language to
 * Russian. When pressed, it tells five named menu objects to reload their text. Update positions
 * the button every frame. While no tag_options object exists and after a five-frame delay, Update
 * tests touches and the mouse against the button's rectangle and sets a hover or press scale,
 * which OnGUI applies around the button's centre.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class button_rus_s : MonoBehaviour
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
	public button_rus_s()
	{
		scale = 1f;
	}
	public virtual void Start()
	{
		// x and y are computed from width and height before those are assigned here. Update
		// replaces all four values every frame anyway.
		x = (float)(Screen.width / 2) - width / 2f;
		y = (float)(Screen.height / 2) - height / 2f;
		width = (float)(Screen.width / 5);
		height = (float)(Screen.height / 8);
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
	}
	public virtual void Update()
	{
		// Example: on a 1080 px tall screen the button is a 120.96 px square with its top at
		// 941.8, so its bottom edge is about 1062.8 and stays on screen.
		x = Screen.width * 0.007999994f;
		y = Screen.height * 0.8719959f;
		height = Screen.height * 0.1119999f;
		width = height;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		// Only an open options panel blocks input here; a message object does not.
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_options")) == 0)
		{
			if (time < 5)
			{
				time++;
			}
			if (time == 5)
			{
				mouse_x = Input.mousePosition.x;
				mouse_y = Screen.height - Input.mousePosition.y;
				// activate is set once the first touch begins and never cleared, so the touch loop
				// runs on every later frame.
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
				// Mouse hover gives scale 1.05 and a held button gives 1.1. A mouse off the button
				// resets scale to 1, even if a touch set it earlier in this frame.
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
	}
	public virtual void OnGUI()
	{
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}
	public virtual void press()
	{
		// The preference is written first so that each receiver's update_lang reads "rus". Every
		// named object must exist, because Find returns null otherwise and the SendMessage call
		// throws.
		PlayerPrefs.SetString("language", "rus");
		GameObject.Find("language_text").SendMessage("update_lang");
		GameObject.Find("button_play").SendMessage("update_lang");
		GameObject.Find("button_options").SendMessage("update_lang");
		GameObject.Find("button_exit").SendMessage("update_lang");
		GameObject.Find("base_menu_back").SendMessage("update_lang");
	}
	public virtual void Main()
	{
	}
}
