/*
 * Draws a square "no" button to the right of screen center and reports a click or tap to a host
 * object given through set_base. Update recomputes the drawn rectangle every frame and starts
 * reading input on its fifth call. It then checks touches and then the mouse, and sets the zoom
 * OnGUI applies. press sends "my_result" with "no" to the host and sets Time.timeScale to 1, so
 * set_base has to run before the first press.
 */
using System;
using UnityEngine;
[Serializable]
public class button_no_s : MonoBehaviour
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
	/// <summary>
	/// Zoom OnGUI applies around the button center: 1 at rest, 1.05 while the mouse hovers, and 1.1
	/// while the mouse is held or a touch is inside.
	/// </summary>
	private float scale;
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	/// <summary>
	/// Counts Update calls up to 5. Input is read only once it equals 5, so the first four frames
	/// after creation ignore clicks and taps.
	/// </summary>
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	private GameObject my_base;
	private string language;
	public button_no_s()
	{
		this.scale = 1;
	}
	public virtual void Start()
	{
		this.width = (float)(Screen.height) / 10;
		this.height = this.width;
		// One button width right of a centered button. On 1920x1080, width is 108 and x is 960 -
		// 54 + 108 = 1014.
		this.x = (float)(Screen.width) / 2 - this.width / 2 + this.width;
		this.y = Screen.height * 0.615f;
		this.mask_width = this.width;
		this.mask_height = this.height;
		// The touch hit rectangle is set only here, so touches test against the Start-time
		// position while the mouse uses the x and y recomputed each frame.
		this.mask_x = this.x;
		this.mask_y = this.y;
		if (this.mask_width != this.width)
		{
			float raz_x = this.mask_width - this.width;
			this.mask_x -= raz_x / 2;
		}
		if (this.mask_height != this.height)
		{
			float raz_y = this.mask_height - this.height;
			this.mask_y -= raz_y / 2;
		}
		this.language = PlayerPrefs.GetString("language");
	}
	public virtual void Update()
	{
		this.width = (float)(Screen.height) / 10;
		this.height = this.width;
		this.x = (float)(Screen.width) / 2 - this.width / 2 + this.width;
		this.y = Screen.height * 0.615f;
		if (this.time < 5)
		{
			this.time++;
		}
		if (this.time == 5)
		{
			this.mouse_x = Input.mousePosition.x;
			this.mouse_y = Screen.height - Input.mousePosition.y;
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					this.activate = 1;
				}
			}
			else
			{
				this.scale = 1;
			}
			if (this.activate == 1)
			{
				this.i = 0;
				while (this.i < Input.touchCount)
				{
					this.touch_x = Input.GetTouch(this.i).position.x;
					this.touch_y = Screen.height - Input.GetTouch(this.i).position.y;
					if (this.touch_x <= this.mask_x || this.touch_x >= this.mask_x + this.mask_width || this.touch_y <= this.mask_y || this.touch_y >= this.mask_y + this.mask_height)
					{
					}
					else
					{
						this.scale = 1.1f;
						MonoBehaviour.print("pressed");
						if (Input.GetTouch(this.i).phase == TouchPhase.Began)
						{
							this.press();
						}
					}
					this.i++;
				}
			}
			// The mouse test runs after the touch loop. With the pointer outside, the scale = 1 at
			// the end replaces a 1.1 set by a touch.
			if (Screen.height - Input.mousePosition.y <= this.y)
			{
			}
			else
			{
				if (Screen.height - Input.mousePosition.y >= this.y + this.height)
				{
				}
				else
				{
					if (Input.mousePosition.x <= this.x)
					{
					}
					else
					{
						if (Input.mousePosition.x >= this.x + this.width)
						{
						}
						else
						{
							this.scale = 1.05f;
							if (Input.GetMouseButton(0))
							{
								this.scale = 1.1f;
							}
							if (Input.GetMouseButtonDown(0))
							{
								this.press();
							}
							return;
						}
					}
				}
			}
			this.scale = 1;
		}
	}
	public virtual void OnGUI()
	{
		GUI.depth = -2000;
		GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2, this.y + this.height / 2));
		if (this.language == "eng")
		{
			GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image);
		}
		else
		{
			GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image_rus);
		}
	}
	public virtual void press()
	{
		this.my_base.SendMessage("my_result", "no");
		Time.timeScale = 1;
	}
	public virtual void set_base(GameObject value)
	{
		this.my_base = value;
	}
}
