/*
 * Draws the engine upgrade button of the garage screen with Unity's immediate-mode GUI and runs
 * its purchase. Start reads the saved level, car number, sound volume and language from
 * PlayerPrefs and finds the money_back_s object. Update lays the square button out again every
 * frame, checks touch and mouse, and on a press calls press, which opens a confirmation dialog.
 * The dialog's reply arrives through message_result, which only stores it in m_result; the next
 * Update then buys a level if money allows, saves it and tells the scaler_speed object. OnGUI
 * draws layered textures with the rect and scale that Update computed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class scaler_engine_s : MonoBehaviour
{
	public Texture2D[] scales = new Texture2D[17];
	public Texture2D image_on_back;
	public Texture2D image_on_up;
	public Texture2D image_item;
	public Texture2D text;
	public Texture2D text_rus;
	/// <summary>
	/// Price images and amounts are both indexed by the saved car number, so each needs an entry
	/// for every car number in use.
	/// </summary>
	public Texture2D[] prices;
	public int[] prices_int;

	[HideInInspector] public float touch_x;
	[HideInInspector] public float touch_y;

	[HideInInspector] public float width;
	[HideInInspector] public float height;
	[HideInInspector] public float mask_width;
	[HideInInspector] public float mask_height;
	[HideInInspector] public float x;
	[HideInInspector] public float y;
	[HideInInspector] public float mask_x;
	[HideInInspector] public float mask_y;

	private float scale = 1.0f;

	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;

	/// <summary>
	/// Counts frames played at time scale 1, up to 5; touch and mouse handling starts only once it
	/// reaches 5.
	/// </summary>
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	private float curr_scale;
	public float value;
	private float one_pix;
    
	private int car_number;

	private money_back_s money_s;
    
	public GameObject sound_upgrade;
	private GameObject my_sound_upgrade;
    float sound_value;

    public GameObject sound_no_money;
    public GameObject message;
    private string m_result = "";
    GameObject my_message;

    string language;

	//----------------------------------------------
	public void Start()
	{
        // Divided by 100 to turn the saved setting into an AudioSource volume, so a saved 80 plays
        // at 0.8.
        sound_value = PlayerPrefs.GetFloat("sound_value")/100;

		width = Screen.width * 0.12f;
		height = Screen.height * 0.2f;
		// Width is overwritten by height, so the button is a square sized from screen height;
		// one_pix, a tenth of that side, is the margin unit for all offsets.
		width = height;
		one_pix = width * 0.1f;
		x = (one_pix);
		y = (one_pix);

		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;

		if (mask_width != width)
		{
			float dw = mask_width - width;
			mask_x -= dw / 2;
		}
		
		if (mask_height != height)
		{
			float dh = mask_height - height;
			mask_y -= dh / 2;
		}
		
		value = PlayerPrefs.GetInt("lvl_engine");
		
		car_number = PlayerPrefs.GetInt("car_number");
		
		money_s = GameObject.Find("money_back").GetComponent("money_back_s") as money_back_s;
        
        language = PlayerPrefs.GetString("language");
	}
    
	//-----------------------------------------
	public void Update()
	{
		width = Screen.width * 0.12f;
		height = Screen.height * 0.2f;
		width = height;
		one_pix = width * 0.1f;
		// For a 1920 by 1080 screen: side 216, one_pix 21.6, x = 960 - 432 - 32.4 = 495.6 and y =
		// 1080 - 216 - 21.6 = 842.4, which puts the button left of center near the bottom.
		// Screen.width / 2 is integer division.
		x = (Screen.width / 2 - width - width-one_pix*1.5f);
		y = (Screen.height - height - (one_pix));
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;

		if(Time.timeScale == 1)
		{
			// Level 3 gives 4.8, drawn as bar image 4; level 10 reaches 16, and the cap keeps the
			// index inside the 17 bar images.
			curr_scale = value * 1.6f;
			if(curr_scale > 16)curr_scale = 16;

			if(time < 5) time++;

			if(time == 5)
			{
				mouse_x = Input.mousePosition.x;
				mouse_y = Screen.height - Input.mousePosition.y;

				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)activate = 1;
				}

				else scale = 1;

				if(activate == 1)
				{
					i = 0; while(i < Input.touchCount)
					{
						touch_x = Input.GetTouch(i).position.x;
						touch_y = Screen.height - Input.GetTouch(i).position.y;
                        
						if((touch_x > mask_x) && (touch_x < mask_x + mask_width) && (touch_y > mask_y) && (touch_y < mask_y + mask_height))
						{
							scale = 1.10f;
							print("pressed");
							
							if(Input.GetTouch(i).phase == TouchPhase.Began) press ();
						}
                        
						i ++;
					}
				}

				// Runs after the touch loop, so whenever the mouse position lies outside the
				// button its else branch sets scale back to 1, even if a touch enlarged it.
				// Hovering enlarges by 5 percent and sends info id 2 to info_drawer; holding the
				// button enlarges by 10 percent.
				if(Screen.height - Input.mousePosition.y > y  &&  Screen.height - Input.mousePosition.y < y  + height  &&  Input.mousePosition.x > x  &&  Input.mousePosition.x < x  + width)
				{
					scale = 1.05f;

					GameObject.Find("info_drawer").SendMessage("set_info", 2);
                    
					if (Input.GetMouseButton(0))
					{
						scale = 1.10f;
					}
					
					if (Input.GetMouseButtonDown (0))
					{
						press ();
					}
				}

				else
				{
					scale = 1;
				}
			}
		}
        
        if (m_result == "yes")
        {
            // Cleared first so that one "yes" buys at most one level.
            m_result = "";
            if (!(value >= 10))
            {
                if (money_s.money >= prices_int[car_number])
                {
                    value += 1;
                    money_s.money -= prices_int[car_number];
                    PlayerPrefs.SetInt("money", (int)money_s.money);

                    PlayerPrefs.SetInt("lvl_engine", (int)value);
                    // Passes the new level on to the scaler_speed object.
                    GameObject.Find("scaler_speed").SendMessage("set_engine", value);
                    my_sound_upgrade = (GameObject)Instantiate(sound_upgrade, Vector3.zero, Quaternion.identity);
                    ((AudioSource)my_sound_upgrade.GetComponent(typeof(AudioSource))).volume = sound_value;
                    PlayerPrefs.SetInt("car_cost", PlayerPrefs.GetInt("car_cost") + prices_int[car_number]);
                }
                else
                {
                    my_sound_upgrade = (GameObject)Instantiate(sound_no_money, Vector3.zero, Quaternion.identity);
                    ((AudioSource)my_sound_upgrade.GetComponent(typeof(AudioSource))).volume = sound_value;

                    my_message = (GameObject)Instantiate(message, Vector3.zero, Quaternion.Euler(0, 0, 0));
                    if (language == "eng") my_message.SendMessage("set_text", "NOT ENOUGH MONEY!");
                    else my_message.SendMessage("set_text", "НЕ ХВАТАЕТ ДЕНЕГ!");
                    my_message.SendMessage("button_mode", 1);
                    my_message.SendMessage("get_host", this.gameObject);
                }
            }
            else
            {
                my_message = (GameObject)Instantiate(message, Vector3.zero, Quaternion.Euler(0, 0, 0));
                if (language == "eng") my_message.SendMessage("set_text", "YOU HAVE MAXIMUM UPGRADE!");
                else my_message.SendMessage("set_text", "МАКСИМАЛЬНО ПРОКАЧЕНО!");
                my_message.SendMessage("button_mode", 1);
                my_message.SendMessage("get_host", this.gameObject);
            }
        }
	}

	//----------------------------------------------
	public void OnGUI()//For UI drawing
	{
		GUI.color = new Color(1, 1, 0.8f, 1);
		// Scales all following draws around the button center, so the 1.05 and 1.10 press effects
		// grow the button in place.
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		
		GUI.DrawTexture(new Rect(x, y, width, height), image_on_back);
		GUI.DrawTexture(new Rect(x, y, width, height), scales[(int)curr_scale]);
		GUI.DrawTexture(new Rect(x, y, width, height), image_on_up);

		GUI.DrawTexture(new Rect(x, y, width, height), image_item);
        
        // Any language other than "eng", an empty setting included, shows the Russian label; it
        // sits 1.35 one_pix above the button.
        if (language == "eng") GUI.DrawTexture(new Rect(x, y - one_pix * 1.35f, width, height), text);
        else GUI.DrawTexture(new Rect(x, y - one_pix * 1.35f, width, height), text_rus);

        GUI.DrawTexture(new Rect(x-one_pix, y, width, height), prices[car_number]);
	}

    #region Button

    public void press()
    {
        // Opens the confirmation only when no object tagged tag_message exists, so presses while a
        // dialog is open do nothing. Mode 2 is used here and mode 1 for the notices in Update;
        // this object is handed to the dialog as its host.
        if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
        {
            my_message = (GameObject)Instantiate(message, Vector3.zero, Quaternion.Euler(0, 0, 0));
            if (language == "eng") my_message.SendMessage("set_text", "ENGINE\nBuy this upgrade?");
            else my_message.SendMessage("set_text", "МОТОР\nКупить этот апгрейд?");
            my_message.SendMessage("button_mode", 2);
            my_message.SendMessage("get_host", this.gameObject);
        }
    }

    public void message_result(string value)
    {
        m_result = value;
    }

    #endregion

}
