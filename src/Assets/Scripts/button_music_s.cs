/*
 * A centred menu row button cycles the stored music volume in steps of 10 percent and shows the
 * current level. Start loads the saved value. Update recomputes the row rectangle from the screen
 * size and hit-tests touches and the mouse. press then advances the value, plays a short preview
 * at the new volume, saves it and asks the music_controller object to apply it. OnGUI draws the
 * button, scaled while hovered or pressed, with an OFF or percent label.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class button_music_s : MonoBehaviour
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

	/// <summary>
	/// Frame counter up to 5. Input is checked only once it reaches 5.
	/// </summary>
	private int time;

	private int i;

	private float mouse_x;

	private float mouse_y;

	/// <summary>
	/// Set to 1 at the first touch Began and never cleared here. It enables the per-touch hit test.
	/// </summary>
	private int activate;

	public GUIStyle font;

	public GUIStyle font2;

	/// <summary>
	/// Label scale divisor: text is scaled by Screen.width / 2000.
	/// </summary>
	private float size;

	private float alpha;

	private int alpha_rel;

	private float lock_x;

	private float lock_y;

	private float lock_width;

	private float lock_height;

	public int line_number;

	/// <summary>
	/// Music volume in percent, saved under music_value. At 0 the label reads OFF.
	/// </summary>
	private float value;

	/// <summary>
	/// Short-lived clone of sound_change used to preview the new volume.
	/// </summary>
	private GameObject my_sound_change;

	public GameObject sound_change;

	public button_music_s()
	{
		scale = 1f;
	}

	public virtual void Start()
	{
		// These Start sizes hold only until the first Update that runs without a tag_message
		// object. That Update replaces them with the row layout based on line_number.
		width = Screen.width * 0.2640002f;
		height = Screen.height * 0.07799998f;
		x = (float)(Screen.width / 2) - width / 2f;
		y = Screen.height * 0.2940002f;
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
		value = PlayerPrefs.GetFloat("music_value");
	}

	public virtual void Update()
	{
		// Layout and input are skipped while a tag_message object exists, unless the scene is
		// scene_base.
		if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0 || Application.loadedLevelName == "scene_base")
		{
			height = 0.076f * Screen.height;
			width = height * 6f;
			x = (float)(Screen.width / 2) - width / 2f;
			// On a 1080-high screen with line_number 2, y = 286.2 + 82.08 * 2 = 450.36.
			y = 0.265f * Screen.height + height * line_number;
			mask_width = width;
			mask_height = height;
			mask_x = x;
			mask_y = y;
			lock_width = width / 5f;
			lock_height = height;
			lock_y = y;
			lock_x = x + width - lock_width * 1.5f;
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
					i = 0;
					while (i < Input.touchCount)
					{
						touch_x = Input.GetTouch(i).position.x;
						touch_y = Screen.height - Input.GetTouch(i).position.y;
						if (touch_x > mask_x && touch_x < mask_x + mask_width && touch_y > mask_y && touch_y < mask_y + mask_height)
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
				if (Screen.height - Input.mousePosition.y > y && Screen.height - Input.mousePosition.y < y + height && Input.mousePosition.x > x && Input.mousePosition.x < x + width)
				{
					scale = 1.05f;
					if (Input.GetMouseButton(0))
					{
						scale = 1.1f;
					}
					// A mouse press is taken only with no touches active, so a tap that also
					// produces mouse input does not call press twice in a frame.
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
		}
		alpha = 0.85f;
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void OnGUI()
	{
		GUI.depth = -1200;
		GUI.color = new Color(1f, 1f, 1f, 0.85f);
		// Each ScaleAroundPivot multiplies GUI.matrix. The label drawn after the second call
		// carries both the press scale and Screen.width / 2000.
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / size, Screen.width / size), new Vector2((float)(Screen.width / 2), y + height / 2f));
		GUI.color = new Color(1f, 1f, 1f, 1f);
		if (value == 0f)
		{
			GUI.Label(new Rect(x + 3f, y + 3f, width, height), "" + "MUSIC: " + "OFF", font2);
			GUI.Label(new Rect(x, y, width, height), "" + "MUSIC: " + "OFF", font);
		}
		else
		{
			GUI.Label(new Rect(x + 3f, y + 3f, width, height), "" + "MUSIC: " + value.ToString() + "%", font2);
			GUI.Label(new Rect(x, y, width, height), "" + "MUSIC: " + value.ToString() + "%", font);
		}
	}

	public virtual void press()
	{
		// Steps by 10 and wraps past 100 to 0: 90 becomes 100, and 100 becomes 110 and then 0. A
		// stored 95 goes to 105 and then 0.
		value += 10f;
		if (value > 100f)
		{
			value = 0f;
		}
		else
		{
			// The preview plays only when the new value is not 0. Its AudioSource volume is value
			// / 100, and the clone is destroyed after 2 seconds.
			my_sound_change = (GameObject)UnityEngine.Object.Instantiate(sound_change, Vector3.zero, Quaternion.identity);
			((AudioSource)my_sound_change.GetComponent(typeof(AudioSource))).volume = value / 100f;
			UnityEngine.Object.Destroy(my_sound_change, 2f);
		}
		// The value is saved before the message is sent, so change_volume on music_controller can
		// read the new level from the saved prefs. GameObject.Find returns null when no object has
		// that name.
		PlayerPrefs.SetFloat("music_value", value);
		GameObject.Find("music_controller").SendMessage("change_volume");
	}
}
