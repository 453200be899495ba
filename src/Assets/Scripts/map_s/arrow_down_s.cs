/*
 * Draws a vertically flipped arrow button near the lower left. A tap, click or downward wheel
 * scroll sends scroll_down to the object named event_lines and plays a throttled click sound.
 * Update recomputes the layout and handles input only while no object tagged tag_message exists,
 * so an open message box blocks it. FixedUpdate ticks the sound cooldown that press reads.
 * set_visible hides the image and mutes the sound, but it leaves input handling on.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class arrow_down_s : MonoBehaviour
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

	private int visible;

	public GameObject sound_click;

	private GameObject my_sound_click;

	private object sound_value;

	private int sound_rel;

	public arrow_down_s()
	{
		scale = 1f;
		visible = 1;
	}

	public virtual void Start()
	{
		// The saved setting is a percentage, so 80 becomes volume 0.8; the value is kept boxed and
		// is unboxed in press.
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100f;
		x = Screen.width / 2 - width / 2f;
		y = (float)(Screen.height / 2) - height / 2f;
		width = Screen.width / 5;
		height = Screen.height / 8;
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
	}

	public virtual void FixedUpdate()
	{
		sound_rel++;
	}

	public virtual void Update()
	{
		if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
		{
			// Layout is recomputed every frame so it follows resolution changes: at 1920x1080 the
			// button is 112.32 x 86.4 px with its corner at (157.44, 788.4).
			x = Screen.width * 0.08199997f;
			y = Screen.height * 0.73f;
			height = Screen.height * 0.08f;
			width = height * 1.3f;
			mask_width = width;
			mask_height = height;
			mask_x = x;
			mask_y = y;
			// Input is read only once this branch has run five frames; the counter then stays at
			// 5.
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
					// activate latches to 1 on the first began touch and is never cleared, which
					// enables the per-touch hit test below for all later frames.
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
						// The strict comparisons exclude the edges. Touch y is flipped above
						// because touch and mouse positions count from the bottom of the screen,
						// while GUI rects count from the top.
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
					// Requiring zero touches stops a tap that is also reported as a mouse click
					// from calling press a second time.
					if (Input.GetMouseButtonDown(0) && Input.touchCount == 0)
					{
						press();
					}
				}
				else
				{
					scale = 1f;
				}
			}
			// Any downward wheel movement calls press on every frame it lasts, and this check is
			// outside the five-frame delay.
			if (!(Input.GetAxis("Mouse ScrollWheel") >= 0f))
			{
				press();
			}
		}
	}

	public virtual void OnGUI()
	{
		if (visible == 1)
		{
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
			// Starting at the bottom edge with a negative height draws the texture flipped
			// vertically inside the same area.
			GUI.DrawTexture(new Rect(x, y + height, width, -height), button_image);
		}
	}

	public virtual void press()
	{
		GameObject.Find("event_lines").SendMessage("scroll_down");
		// The scroll message is sent even when the button is hidden; only the sound needs it
		// visible and more than 10 fixed steps since the last click.
		if (visible == 1 && sound_rel > 10)
		{
			sound_rel = 0;
			my_sound_click = (GameObject)Instantiate(sound_click, Vector3.zero, Quaternion.identity);
			((AudioSource)my_sound_click.GetComponent(typeof(AudioSource))).volume = RuntimeServices.UnboxSingle(sound_value);
			Destroy(my_sound_click, 1f);
		}
	}

	public virtual void set_visible(int value)
	{
		visible = value;
	}

	public virtual void Main()
	{
	}
}
