/*
 * Draws the yes button of a message box to the left of screen centre, picking its texture from the
 * saved language. On tap or click it reports "yes" to the box that owns it and resumes game time.
 * press relies on the reference given through set_base, which message_s sends right after
 * instantiating the button.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_yes_s : MonoBehaviour
{
	public Texture2D button_image;

	public Texture2D button_image_rus;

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

	private GameObject my_base;

	private string language;

	public button_yes_s()
	{
		scale = 1f;
	}

	public virtual void Start()
	{
		// Screen.height / 10 is integer division: at 1920x1080 the width is 108 and x = 960 - 54 -
		// 108 = 798, one and a half widths left of centre.
		width = Screen.height / 10;
		height = width;
		x = Screen.width / 2 - width / 2 - width;
		y = Screen.height * 0.615f;
		// The touch hit rectangle is set only here. Update moves x and y each frame but not the
		// mask, so touches use the layout from Start while the mouse uses the current one.
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float raz_x = mask_width - width;
			mask_x -= raz_x / 2f;
		}
		if (mask_height != height)
		{
			float raz_y = mask_height - height;
			mask_y -= raz_y / 2f;
		}
		language = PlayerPrefs.GetString("language");
	}

	public virtual void Update()
	{
		width = Screen.height / 10;
		height = width;
		x = Screen.width / 2 - width / 2 - width;
		y = Screen.height * 0.615f;
		// Input is read only from the fifth frame on.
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
			if (activate == 1)
			{
				for (int i = 0; i < Input.touchCount; i++)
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
				}
			}
			if (!(Screen.height - Input.mousePosition.y <= y) && !(Screen.height - Input.mousePosition.y >= y + height) && !(Input.mousePosition.x <= x) && !(Input.mousePosition.x >= x + width))
			{
				scale = 1.05f;
				if (Input.GetMouseButton(0))
				{
					scale = 1.1f;
				}
				// Unlike the arrow buttons, this click is not skipped when touches are present.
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

	public virtual void OnGUI()
	{
		// Depth -2000 draws above the message box at -1000, since a lower depth is drawn on top.
		GUI.depth = -2000;
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
		// Any saved language other than "eng", including none, selects the second texture.
		if (language == "eng")
		{
			GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		}
		else
		{
			GUI.DrawTexture(new Rect(x, y, width, height), button_image_rus);
		}
	}

	public virtual void press()
	{
		my_base.SendMessage("my_result", "yes");
		// Resumes time that message_s.Start paused.
		Time.timeScale = 1f;
	}

	public virtual void set_base(GameObject value)
	{
		my_base = value;
	}

	public virtual void Main()
	{
	}
}
