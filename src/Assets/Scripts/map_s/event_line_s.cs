/*
 * Draws one row in a list of events: a fading-in bar labelled with its event number, a pulsing
 * highlight when selected, and a lock icon when the event is not yet open. line_number fixes the
 * row's vertical place, and curr_event, set through set_line, is its event index. Update lays the
 * row out and hit-tests input once no object tagged tag_message exists, FixedUpdate drives the
 * fade and the pulse, and OnGUI draws the row. A press plays a click, tells the controller on the
 * object named event_lines which event was chosen and asks button_start to show its effect.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class event_line_s : MonoBehaviour
{
	public Texture2D button_image;
	public Texture2D ef_image;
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
	public float line_number;
	public int curr_event;
	public GUIStyle font;
	public GUIStyle font2;
	private float size;
	private float alpha;
	private int alpha_rel;
	public int selected;
	private event_line_controller_s line_controller_s;
	public Texture2D lock_image;
	private float lock_x;
	private float lock_y;
	private float lock_width;
	private float lock_height;
	private int locked;
	private int event_open;
	private float alpha2;
	public GameObject sound_click;
	private GameObject my_sound_click;
	private float sound_value;
	private string language;
	public event_line_s()
	{
		scale = 1;
	}

	public virtual void Start()
	{
		width = Screen.width * 0.2640002f;
		height = Screen.height * 0.07799998f;
		x = Screen.width * 0.1f;
		// Update replaces this geometry on the first frame with no message present.
		y = Screen.height * 0.2940002f + height * line_number;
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
		size = 2000f;
		// The controller, the open-event value and the volume are read once, so later changes to
		// these PlayerPrefs keys are not seen by this row.
		line_controller_s = (GameObject.Find("event_lines").GetComponent("event_line_controller_s") as event_line_controller_s);
		event_open = PlayerPrefs.GetInt("event_open");
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100f;
		language = PlayerPrefs.GetString("language");
	}

	public virtual void Update()
	{
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
		{
			// Rows are five heights wide and stack with no gap. At 1920x1080 the height is 82.08,
			// the width 410.4, and row 2 starts at y 286.2 + 2 × 82.08 = 450.36.
			height = Screen.height * 0.076f;
			width = height * 5f;
			x = Screen.width * 0.015f;
			y = Screen.height * 0.265f + height * line_number;
			lock_width = width / 5f;
			lock_height = height;
			lock_y = y;
			// The lock icon is a fifth of the row wide and ends half an icon before the right
			// edge; at 1920x1080 it sits at x 316.08.
			lock_x = x + width - lock_width * 1.5f;
			mask_width = width;
			mask_height = height;
			mask_x = x;
			mask_y = y;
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
					for (i = 0; i < Input.touchCount; i++)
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
			// A row is locked when its index is above event_open; e.g. event_open 2 locks every
			// row with curr_event 3 or more.
			if (event_open < curr_event)
			{
				locked = 1;
			}
			else
			{
				locked = 0;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
		{
			// The fade-in grows by 0.01 per fixed step and pauses while a message is open, so it
			// takes about 100 steps to go from 0 to 1.
			if (!(alpha >= 1f))
			{
				alpha += 0.01f;
			}
		}
		// Once the row is fully visible, alpha2 pulses in a 20-step cycle. It rises by 0.1 on
		// steps 1 to 9 and falls on steps 10 to 20, then is reset to 0.
		if (!(alpha < 1f))
		{
			alpha_rel++;
			if (alpha_rel < 10)
			{
				alpha2 += 0.1f;
			}
			else
			{
				alpha2 -= 0.1f;
			}
			if (alpha_rel == 20)
			{
				alpha_rel = 0;
				alpha2 = 0f;
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(0.9f, 0.9f, 0.9f, alpha);
		// Scaling around the row centre makes hover and press enlarge the row in place.
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		if (selected == 1)
		{
			GUI.color = new Color(1f, 1f, 1f, alpha2);
			GUI.DrawTexture(new Rect(x, y, width, height), ef_image);
			GUI.color = new Color(1f, 1f, 1f, 1f);
		}
		// This text scale multiplies onto the row scale; with size 2000, a 1920-wide screen gives
		// 0.96.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / size, Screen.width / size), new Vector2(x + width / 2f, y + height / 2f));
		if (language == "eng")
		{
			// A shadow copy in font2 is drawn 3 pixels down and right first, then the main text
			// over it. The shown number is curr_event plus 1, so event 0 reads as 1.
			GUI.Label(new Rect(x + 3f, y + 3f, width, height), "Event: " + (1 + curr_event), font2);
			GUI.Label(new Rect(x, y, width, height), "Event: " + (1 + curr_event), font);
		}
		else
		{
			GUI.Label(new Rect(x + 3f, y + 3f, width, height), "Событие: " + (1 + curr_event), font2);
			GUI.Label(new Rect(x, y, width, height), "Событие: " + (1 + curr_event), font);
		}
		if (locked == 1)
		{
			// Resetting the matrix draws the lock unscaled, on top of the row.
			GUI.matrix = Matrix4x4.identity;
			GUI.DrawTexture(new Rect(lock_x, lock_y, lock_width, lock_height), lock_image);
		}
	}

	public virtual void press()
	{
		// sound_value was read as a percentage and divided by 100, so a stored 50 sets the volume
		// to 0.5.
		my_sound_click = (UnityEngine.Object.Instantiate(sound_click, Vector3.zero, Quaternion.identity) as GameObject);
		(my_sound_click.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
		// selected_line is assigned before change is sent, so it already holds this row's index
		// when the controller handles that message.
		line_controller_s.selected_line = curr_event;
		line_controller_s.SendMessage("change");
		GameObject.Find("button_start").SendMessage("show_ef");
	}

	public virtual void set_line(int value)
	{
		curr_event = value;
	}

	public virtual void Main()
	{
	}
}
