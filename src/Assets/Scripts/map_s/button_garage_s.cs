/*
 * Draws a square garage button over a slowly turning gear, left of screen centre, and reacts to
 * touch or mouse once no object tagged tag_message is present. Update recomputes the layout every
 * frame, tests the pointer against it and sets scale. FixedUpdate uses scale to spin the gear, and
 * OnGUI uses it to size the button. A press goes through press, which either loads the garage
 * scene or, when car_number is -1, spawns a message prefab and passes this object to it as host so
 * the prefab can call back message_result or function_allow.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_garage_s : MonoBehaviour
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
	/// Counts Update calls made while no message is present; input is read only once it reaches 5,
	/// and it is never reset.
	/// </summary>
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	/// <summary>
	/// Set to 1 by the first touch that begins and never cleared, so the touch hit tests run on
	/// every later frame.
	/// </summary>
	private int activate;
	public GameObject message;
	private string m_result;
	private GameObject my_message;
	public Texture2D gear;
	private float angle;
	/// <summary>
	/// press acts only while this is 1; function_allow changes it.
	/// </summary>
	private int allow;
	private string language;
	public button_garage_s()
	{
		scale = 1;
		allow = 1;
	}

	public virtual void Start()
	{
		x = Screen.width / 2 - width / 2f;
		y = Screen.height / 2 - height / 2f;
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
		language = PlayerPrefs.GetString("language");
	}

	public virtual void Update()
	{
		// The layout is rebuilt each frame from the screen size, so it follows resolution changes.
		// At 1920x1080 the button is a 194.4 square at x 668.4, y 442.8, one width left of centre.
		height = Screen.height * 0.18f;
		width = height;
		x = Screen.width / 2f - width / 2f - width;
		y = Screen.height / 2f - height / 2f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
		{
			if (time < 5)
			{
				time++;
			}
			if (time == 5)
			{
				mouse_x = Input.mousePosition.x;
				// Input positions start at the bottom-left while GUI rectangles start at the
				// top-left, so y is flipped before any comparison.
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
				// This mouse test runs after the touch loop, so its scale value is the one kept
				// for the frame. Hovering sets 1.05, which FixedUpdate turns into gear rotation,
				// and writes a hint in the chosen language to the object named button_info.
				if (!(Screen.height - Input.mousePosition.y <= y) && !(Screen.height - Input.mousePosition.y >= y + height) && !(Input.mousePosition.x <= x) && !(Input.mousePosition.x >= x + width))
				{
					scale = 1.05f;
					if (language == "eng")
					{
						GameObject.Find("button_info").SendMessage("set_text", "GO TO GARAGE");
					}
					else
					{
						GameObject.Find("button_info").SendMessage("set_text", "ЗАЙТИ В ГАРАЖ");
					}
					if (Input.GetMouseButton(0))
					{
						scale = 1.1f;
					}
					// A mouse press counts only on frames with no touches, leaving touch input to
					// the loop above.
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
	}

	public virtual void FixedUpdate()
	{
		// Exact comparison works because scale is only ever assigned these literal constants; the
		// gear turns 0.2 degrees per fixed step only while hovered and not held.
		if (scale == 1.05f)
		{
			angle -= 0.2f;
		}
	}

	public virtual void OnGUI()
	{
		GUIUtility.RotateAroundPivot(angle, new Vector2(x + width / 2f, y + height / 2f));
		GUIUtility.ScaleAroundPivot(new Vector2(1.7f, 1.7f), new Vector2(x + width / 2f, y + height / 2f));
		GUI.DrawTexture(new Rect(x, y, width, height), gear);
		// Resetting the matrix keeps the gear's rotation and 1.7 scale off the button drawn next.
		// The button is scaled by scale times 1.3, e.g. 1.365 when hovered and 1.43 when pressed.
		GUI.matrix = Matrix4x4.identity;
		GUIUtility.ScaleAroundPivot(new Vector2(scale * 1.3f, scale * 1.3f), new Vector2(x + width / 2f, y + height / 2f));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}

	public virtual void press()
	{
		if (allow == 1)
		{
			if (PlayerPrefs.GetInt("car_number") == -1)
			{
				// The player has no car (car_number -1), so the prefab is shown with text in the
				// chosen language, put in button mode 1 and given this object as its host.
				my_message = (UnityEngine.Object.Instantiate(message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f)) as GameObject);
				if (language == "eng")
				{
					my_message.SendMessage("set_text", "You must buy a car.\nPlease follow to shop.");
				}
				else
				{
					my_message.SendMessage("set_text", "Вы должны купить машину!\nПожалуйста, зайдите в магазин!");
				}
				my_message.SendMessage("button_mode", 1);
				my_message.SendMessage("get_host", gameObject);
			}
			else
			{
				Application.LoadLevel("scene_garage");
			}
		}
	}

	/// <summary>
	/// Stores the string the spawned message sends back.
	/// </summary>
	public virtual void message_result(string value)
	{
		m_result = value;
	}

	public virtual void function_allow(int value)
	{
		allow = value;
	}

	public virtual void Main()
	{
	}
}
