/*
 * Shows the weapon upgrade tile in the garage and sells one level per confirmed purchase. The
 * tile's fill image follows the saved "lvl_weapon" level. press opens a two-button confirmation
 * message when none is open. message_result stores the reply, and the next Update acts on "yes".
 * It refuses at level 10, otherwise checks the money_back object's money against this car's price.
 * Then it either deducts, saves money, level and car_cost and plays a sound, or plays a no-money
 * sound and shows a notice. Input and the fill index update only while Time.timeScale is 1.
 */
using System;
using UnityEngine;
[Serializable]
public class scaler_weapon_s : MonoBehaviour
{
	/// <summary>
	/// Fill-stage textures from 0 to 16, one per truncated curr_scale value. The constructor
	/// allocates the 17 slots.
	/// </summary>
	public Texture2D[] scales;
	public Texture2D image_on_back;
	public Texture2D image_on_up;
	public Texture2D image_item;
	public Texture2D text;
	public Texture2D text_rus;
	public Texture2D[] prices;
	/// <summary>
	/// Price per car, indexed by the saved car_number, as is the prices texture array. Both need an
	/// entry for every car_number in use.
	/// </summary>
	public int[] prices_int;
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
	/// <summary>
	/// Level times 1.6, capped at 16. OnGUI truncates it to pick a scales entry.
	/// </summary>
	private float curr_scale;
	public float value;
	private float one_pix;
	private int car_number;
	private money_back_s money_s;
	public GameObject sound_upgrade;
	private GameObject my_sound_upgrade;
	/// <summary>
	/// Saved volume percentage divided by 100. A stored 50 plays sounds at 0.5.
	/// </summary>
	private float sound_value;
	public GameObject sound_no_money;
	public GameObject message;
	/// <summary>
	/// Reply stored by message_result and cleared by Update before acting, so one "yes" buys at
	/// most one level.
	/// </summary>
	private string m_result;
	private GameObject my_message;
	private string language;
	public scaler_weapon_s()
	{
		scales = new Texture2D[17];
		this.scale = 1;
		this.m_result = string.Empty;
	}
	public virtual void Start()
	{
		this.sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
		this.width = Screen.width * 0.12f;
		this.height = Screen.height * 0.2f;
		// The height replaces the width, making the tile a square one fifth of the screen height
		// tall.
		this.width = this.height;
		this.one_pix = this.width * 0.1f;
		this.x = this.one_pix;
		this.y = this.one_pix;
		this.mask_width = this.width;
		this.mask_height = this.height;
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
		this.value = PlayerPrefs.GetInt("lvl_weapon");
		this.car_number = PlayerPrefs.GetInt("car_number");
		this.money_s = GameObject.Find("money_back").GetComponent("money_back_s") as money_back_s;
		this.language = PlayerPrefs.GetString("language");
	}
	public virtual void Update()
	{
		this.width = Screen.width * 0.12f;
		this.height = Screen.height * 0.2f;
		this.width = this.height;
		this.one_pix = this.width * 0.1f;
		// Near the left edge, centered vertically less a margin. On 1920x1080 one_pix is 21.6, so
		// x = 32.4 and y = 540 - 21.6 = 518.4.
		this.x = this.one_pix * 1.5f;
		this.y = (float)(Screen.height) / 2 - this.one_pix;
		this.mask_width = this.width;
		this.mask_height = this.height;
		this.mask_x = this.x;
		this.mask_y = this.y;
		// Input and fill index are frozen while time runs at any other speed, such as while a
		// confirmation is open.
		if (Time.timeScale == 1)
		{
			// Example: level 7 gives 11.2, drawn as stage 11. Any level from 10 up is held at 16.
			this.curr_scale = this.value * 1.6f;
			if (this.curr_scale <= 16)
			{
			}
			else
			{
				this.curr_scale = 16;
			}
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
				if (Screen.height - Input.mousePosition.y > this.y && Screen.height - Input.mousePosition.y < this.y + this.height && Input.mousePosition.x > this.x && Input.mousePosition.x < this.x + this.width)
				{
					this.scale = 1.05f;
					// Sends info code 6 to info_drawer on each hovered frame.
					GameObject.Find("info_drawer").SendMessage("set_info", 6);
					if (Input.GetMouseButton(0))
					{
						this.scale = 1.1f;
					}
					if (Input.GetMouseButtonDown(0))
					{
						this.press();
					}
				}
				else
				{
					this.scale = 1;
				}
			}
		}
		// Handled outside the timeScale check so the reply is processed as soon as message_result
		// stores it.
		if (this.m_result == "yes")
		{
			this.m_result = string.Empty;
			// At level 10 or above, a confirmation only produces a one-button notice and nothing
			// is charged.
			if (this.value >= 10)
			{
				this.my_message = (GameObject)UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0, 0, 0));
				if (this.language == "eng")
				{
					this.my_message.SendMessage("set_text", "YOU HAVE MAXIMUM UPGRADE!");
				}
				else
				{
					this.my_message.SendMessage("set_text", "МАКСИМАЛЬНО ПРОКАЧЕНО!");
				}
				this.my_message.SendMessage("button_mode", 1);
				this.my_message.SendMessage("get_host", this.gameObject);
			}
			else
			{
				// Example: money 1000 and a price of 400 raise the level by 1 and leave 600. Both
				// values are then written to PlayerPrefs.
				if (this.money_s.money >= this.prices_int[this.car_number])
				{
					this.value += 1;
					this.money_s.money = this.money_s.money - this.prices_int[this.car_number];
					PlayerPrefs.SetInt("money", (int)this.money_s.money);
					PlayerPrefs.SetInt("lvl_weapon", (int)this.value);
					this.my_sound_upgrade = (GameObject)UnityEngine.Object.Instantiate(this.sound_upgrade, Vector3.zero, Quaternion.identity);
					((AudioSource)this.my_sound_upgrade.GetComponent(typeof(AudioSource))).volume = this.sound_value;
					// Adds the spent price to the stored car_cost total.
					PlayerPrefs.SetInt("car_cost", PlayerPrefs.GetInt("car_cost") + this.prices_int[this.car_number]);
				}
				else
				{
					this.my_sound_upgrade = (GameObject)UnityEngine.Object.Instantiate(this.sound_no_money, Vector3.zero, Quaternion.identity);
					((AudioSource)this.my_sound_upgrade.GetComponent(typeof(AudioSource))).volume = this.sound_value;
					this.my_message = (GameObject)UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0, 0, 0));
					if (this.language == "eng")
					{
						this.my_message.SendMessage("set_text", "NOT ENOUGH MONEY!");
					}
					else
					{
						this.my_message.SendMessage("set_text", "НЕ ХВАТАЕТ ДЕНЕГ!");
					}
					this.my_message.SendMessage("button_mode", 1);
					this.my_message.SendMessage("get_host", this.gameObject);
				}
			}
		}
	}
	public virtual void OnGUI()
	{
		GUI.color = new Color(1, 1, 0.8f, 1);
		GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2, this.y + this.height / 2));
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_on_back);
		// The fill stage sits between the back and top layers. The cap on curr_scale keeps the
		// index within the 17 slots.
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.scales[(int)(this.curr_scale)]);
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_on_up);
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_item);
		if (this.language == "eng")
		{
			GUI.DrawTexture(new Rect(this.x + this.one_pix, this.y - this.one_pix, this.width, this.height), this.text);
		}
		else
		{
			GUI.DrawTexture(new Rect(this.x + this.one_pix, this.y - this.one_pix, this.width, this.height), this.text_rus);
		}
		GUI.DrawTexture(new Rect(this.x - this.one_pix, this.y, this.width, this.height), this.prices[this.car_number]);
	}
	public virtual void press()
	{
		// A new confirmation opens only when no "tag_message" object exists, so repeated presses
		// do not stack dialogs.
		if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
		{
			this.my_message = (GameObject)UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0, 0, 0));
			if (this.language == "eng")
			{
				this.my_message.SendMessage("set_text", "WEAPON\nBuy this upgrade?");
			}
			else
			{
				this.my_message.SendMessage("set_text", "ОРУЖИЕ\nКупить этот апгрейд?");
			}
			this.my_message.SendMessage("button_mode", 2);
			this.my_message.SendMessage("get_host", this.gameObject);
		}
	}
	/// <summary>
	/// Receives the reply string from the confirmation message. Anything but "yes" is kept without
	/// effect.
	/// </summary>
	public virtual void message_result(string value)
	{
		this.m_result = value;
	}
}
