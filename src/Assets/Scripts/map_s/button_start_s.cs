/*
 * Draws a round start button with a gear behind it above the screen centre and, when pressed,
 * loads the scene for the event selected in the "event_lines" object. Before loading, it checks
 * that the event is open and that the stored car number meets that event's minimum. Start runs
 * once per scene load: it caches PlayerPrefs values, fills the per-event car table, and pays a
 * one-time sale bonus when the stored car number has risen since the last visit. Update redoes
 * layout and reads touch and mouse each frame, FixedUpdate advances the gear spin and pulse
 * effect, and OnGUI draws them; every notice is shown through an instance of the message prefab.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_start_s : MonoBehaviour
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
    private int event_open;
    /// <summary>
    /// Looked up once in Start; its selected_line, which is -1 when nothing is selected, drives
    /// dimming, show_ef and press.
    /// </summary>
    private event_line_controller_s line_controller_s;
    public GameObject message;
    private string m_result;
    private GameObject my_message;
    public Texture2D gear;
    private float angle;
    /// <summary>
    /// Lowest car number allowed per event index, filled by set_car_class_for_events; it has 100
    /// slots.
    /// </summary>
    private int[] need_car_class;
    private int car_mesh_number;
    private float money;
    private int pre_car_number;
    /// <summary>
    /// Press gate set through function_allow; press does nothing unless it is 1.
    /// </summary>
    private int allow;
    public Texture2D ef;
    private float ef_scale;
    private float ef_alpha;
    private float alpha;
    private string language;

    /// <summary>
    /// Scale 1 and alpha 1 are the resting states that Update compares against; alpha 1 is also the
    /// condition for reading input at all.
    /// </summary>
    public button_start_s()
    {
        this.scale = 1f;
        this.need_car_class = new int[100];
        this.allow = 1;
        this.alpha = 1f;
    }

    public virtual void Start()
    {
        this.language = PlayerPrefs.GetString("language");
        // Update replaces these layout values on the first frame with its own size and position.
        this.x = (float) (Screen.width / 2) - this.width / 2f;
        this.y = (float) (Screen.height / 2) - this.height / 2f;
        this.width = (float) (Screen.width / 5);
        this.height = (float) (Screen.height / 8);
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        if (this.mask_width != this.width)
        {
            float raz_x = this.mask_width - this.width;
            this.mask_x -= raz_x / 2f;
        }
        if (this.mask_height != this.height)
        {
            float raz_y = this.mask_height - this.height;
            this.mask_y -= raz_y / 2f;
        }
        // event_open is compared with selected_line: selections above it count as locked in
        // Update, show_ef and press.
        this.event_open = PlayerPrefs.GetInt("event_open");
        this.line_controller_s = GameObject.Find("event_lines").GetComponent("event_line_controller_s") as event_line_controller_s;
        this.car_mesh_number = PlayerPrefs.GetInt("car_number");
        this.set_car_class_for_events();
        // The payout runs only when a car number is stored, the previous one is known (not -1) and
        // the current number is higher. The write after this block records the current number as
        // the previous one, so each change pays out once.
        if ((PlayerPrefs.GetInt("car_number") > 0) && (PlayerPrefs.GetInt("pre_car_number") != -1) && (PlayerPrefs.GetInt("pre_car_number") < PlayerPrefs.GetInt("car_number")))
        {
            this.pre_car_number = PlayerPrefs.GetInt("pre_car_number");
            // Base resale price by previous car number 0 to 3; any other number leaves money at 0,
            // so only car_cost counts. The sum with car_cost is cut to 30% and rounded up, e.g.
            // previous car 2 with car_cost 8000 gives (12000 + 8000) × 0.3, about 6000.
            if (this.pre_car_number == 0)
            {
                this.money = 3000f;
            }
            if (this.pre_car_number == 1)
            {
                this.money = 6000f;
            }
            if (this.pre_car_number == 2)
            {
                this.money = 12000f;
            }
            if (this.pre_car_number == 3)
            {
                this.money = 20000f;
            }
            this.money += PlayerPrefs.GetInt("car_cost");
            this.money *= 0.3f;
            this.money = Mathf.Ceil(this.money);
            PlayerPrefs.SetInt("money", (int) (PlayerPrefs.GetInt("money") + this.money));
            // back_drawer is told to refresh after the PlayerPrefs money write.
            GameObject.Find("back_drawer").SendMessage("update_money");
            // The notice is a fresh prefab instance; set_text fills it, and button_mode 1 and
            // get_host hand it its mode and this GameObject.
            this.my_message = (GameObject) UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
            if (this.language == "eng")
            {
                this.my_message.SendMessage("set_text", RuntimeServices.op_Addition("Good news!\nYour old car was sold at the auction!\nYou got: ", this.convert_to_money((int) this.money)));
            }
            else
            {
                this.my_message.SendMessage("set_text", RuntimeServices.op_Addition("Хорошие новости!\nВаша старая тачка была продана на аукционе!\nВы получили: ", this.convert_to_money((int) this.money)));
            }
            this.my_message.SendMessage("button_mode", 1);
            this.my_message.SendMessage("get_host", base.gameObject);
            // Clearing car_cost keeps it from being counted again in a later payout.
            PlayerPrefs.SetInt("car_cost", 0);
        }
        PlayerPrefs.SetInt("pre_car_number", PlayerPrefs.GetInt("car_number"));
        // A value of 1 means the notice is due; writing 2 first makes it show only once.
        if (PlayerPrefs.GetInt("show_message_rating") == 1)
        {
            PlayerPrefs.SetInt("show_message_rating", 2);
            this.my_message = (GameObject) UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
            if (this.language == "eng")
            {
                this.my_message.SendMessage("set_text", "Great Victory!\nDon't forget submit your score!\nJust press the button on bottom part of screen!");
            }
            else
            {
                this.my_message.SendMessage("set_text", "Прекрасная Победа!\nУзнай насколько ты хорош в общей таблице!\nПросто нажми на кнопку внизу экрана!");
            }
            this.my_message.SendMessage("button_mode", 1);
            this.my_message.SendMessage("get_host", base.gameObject);
        }
    }

    public virtual void Update()
    {
        // Size and position follow the current screen each frame: a square 18% of screen height,
        // centred horizontally and one button height above the vertical centre. On 1920×1080 that
        // is 194.4 px at x 862.8, y 248.4.
        this.height = Screen.height * 0.18f;
        this.width = this.height;
        this.x = (float) (Screen.width / 2) - (this.width / 2f);
        this.y = ((float) (Screen.height / 2) - (this.height / 2f)) - this.height;
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        // Input is read only while no object tagged "tag_message" exists and the button is not
        // dimmed, so an open message or a locked selection blocks presses.
        if ((Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0) && (this.alpha == 1f))
        {
            // time counts frames spent in that state; clicks and touches count only from the fifth
            // one on, and the count never resets.
            if (this.time < 5)
            {
                this.time++;
            }
            if (this.time == 5)
            {
                this.mouse_x = Input.mousePosition.x;
                // Mouse and touch y are flipped because Input uses a bottom-left origin and GUI
                // rectangles a top-left one.
                this.mouse_y = Screen.height - Input.mousePosition.y;
                if (Input.touchCount > 0)
                {
                    // activate latches at 1 after the first touch that begins and is never
                    // cleared, so the touch loop then runs on every later frame.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        this.activate = 1;
                    }
                }
                else
                {
                    this.scale = 1f;
                }
                if (this.activate == 1)
                {
                    this.i = 0;
                    while (this.i < Input.touchCount)
                    {
                        this.touch_x = Input.GetTouch(this.i).position.x;
                        this.touch_y = Screen.height - Input.GetTouch(this.i).position.y;
                        if ((((this.touch_x > this.mask_x) && (this.touch_x < (this.mask_x + this.mask_width))) && (this.touch_y > this.mask_y)) && (this.touch_y < (this.mask_y + this.mask_height)))
                        {
                            this.scale = 1.1f;
                            print("pressed");
                            // Only a touch in its Began phase presses; a touch held inside the
                            // button only enlarges it.
                            if (Input.GetTouch(this.i).phase == TouchPhase.Began)
                            {
                                this.press();
                            }
                        }
                        this.i++;
                    }
                }
                // The mouse test runs after the touch loop, so its else branch sets scale back to
                // 1 whenever the pointer lies outside the button, replacing a 1.1 set by a touch.
                if ((((Screen.height - Input.mousePosition.y) > this.y) && ((Screen.height - Input.mousePosition.y) < (this.y + this.height))) && ((Input.mousePosition.x > this.x) && (Input.mousePosition.x < (this.x + this.width))))
                {
                    // Plain hover sets exactly 1.05, the one value at which FixedUpdate turns the
                    // gear; holding the button raises it to 1.1 and stops the spin.
                    this.scale = 1.05f;
                    if (this.language == "eng")
                    {
                        GameObject.Find("button_info").SendMessage("set_text", "START THE RACE!");
                    }
                    else
                    {
                        GameObject.Find("button_info").SendMessage("set_text", "НАЧАТЬ ЗАЕЗД!");
                    }
                    if (Input.GetMouseButton(0))
                    {
                        this.scale = 1.1f;
                    }
                    // A click counts only with no touches, so where Unity also reports a touch as
                    // a mouse press, press is not called twice in one frame.
                    if (Input.GetMouseButtonDown(0) && Input.touchCount == 0)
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
        // This runs whatever the input state: with no selection or a selection past event_open,
        // the button dims to 0.75 and stays at scale 1, and the alpha test above then skips input
        // on the next frame.
        if ((this.line_controller_s.selected_line == -1) || (this.line_controller_s.selected_line > this.event_open))
        {
            this.scale = 1;
            this.alpha = 0.75f;
        }
        else
        {
            this.alpha = 1f;
        }
    }

    public virtual void FixedUpdate()
    {
        // Exact float match: the gear turns 0.35 degrees per fixed step only at the hover scale.
        if (this.scale == 1.05f)
        {
            this.angle -= 0.35f;
        }
        // After show_ef the ring fades by 0.05 and grows by 0.15 per fixed step, going from alpha
        // 1 and scale 0.7 to about 0 and 3.7 in about 20 steps.
        if (!(this.ef_alpha <= 0f))
        {
            this.ef_alpha -= 0.05f;
            this.ef_scale += 0.15f;
        }
    }

    public virtual void OnGUI()
    {
        // ef_scale stays 0 until show_ef first runs, so no ring is drawn before that.
        if (this.ef_scale != 0)
        {
            GUI.color = new Color(1f, 1f, 1f, this.ef_alpha);
            GUIUtility.ScaleAroundPivot(new Vector2(this.ef_scale, this.ef_scale), new Vector2(this.x + (this.width / 2f), this.y + (this.height / 2f)));
            GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.ef);
        }
        // ScaleAroundPivot and RotateAroundPivot multiply into GUI.matrix, so it is reset to
        // identity before each layer to keep one layer's transform off the next.
        GUI.matrix = Matrix4x4.identity;
        GUIUtility.RotateAroundPivot(this.angle, new Vector2(this.x + (this.width / 2f), this.y + (this.height / 2f)));
        // This color also applies to the button drawn afterwards, so dimming affects both the gear
        // and the button.
        GUI.color = new Color(1f, 1f, 1f, this.alpha);
        GUIUtility.ScaleAroundPivot(new Vector2(1.7f, 1.7f), new Vector2(this.x + (this.width / 2f), this.y + (this.height / 2f)));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.gear);
        GUI.matrix = Matrix4x4.identity;
        // The button is drawn at 1.3 times its current scale, e.g. 1.43 while pressed.
        GUIUtility.ScaleAroundPivot(new Vector2(this.scale * 1.3f, this.scale * 1.3f), new Vector2(this.x + (this.width / 2f), this.y + (this.height / 2f)));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image);
    }

    public virtual void show_ef()
    {
        // Starts the pulse for any selection up to event_open, and -1 passes this test too.
        if (this.line_controller_s.selected_line <= this.event_open)
        {
            this.ef_alpha = 1f;
            this.ef_scale = 0.7f;
        }
    }

    public virtual void press()
    {
        // allow must be 1 and an event must be selected; selected_line then indexes
        // need_car_class, so it must be below 100.
        if ((this.allow == 1) && (this.line_controller_s.selected_line != -1))
        {
            if (this.line_controller_s.selected_line <= this.event_open)
            {
                if (this.car_mesh_number >= this.need_car_class[this.line_controller_s.selected_line])
                {
                    if (this.line_controller_s.selected_line != -1)
                    {
                        // The scene name is "scene" plus the event index, e.g. event 7 loads
                        // "scene7".
                        Application.LoadLevel(RuntimeServices.op_Addition("scene", this.line_controller_s.selected_line.ToString()));
                    }
                }
                else
                {
                    // Event 1 needs car number 0, so failing it means a stored car number below 0;
                    // that case gets the buy-a-car text, and other events get the class-too-low
                    // text.
                    if (this.line_controller_s.selected_line == 1)
                    {
                        this.my_message = (GameObject) UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
                        if (this.language == "eng")
                        {
                            this.my_message.SendMessage("set_text", "You must buy a car.\nPlease follow to shop.");
                        }
                        else
                        {
                            this.my_message.SendMessage("set_text", "Вы должны купить машину!\nПожалуйста, зайдите в магазин!");
                        }
                        this.my_message.SendMessage("button_mode", 1);
                        this.my_message.SendMessage("get_host", base.gameObject);
                    }
                    else
                    {
                        this.my_message = (GameObject) UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
                        if (this.language == "eng")
                        {
                            this.my_message.SendMessage("set_text", "Class of your car too low!\nYou must buy a new car!");
                        }
                        else
                        {
                            this.my_message.SendMessage("set_text", "Класс вашей машины слишком низок!\nПожалуйста, купите новую тачку!");
                        }
                        this.my_message.SendMessage("button_mode", 1);
                        this.my_message.SendMessage("get_host", base.gameObject);
                    }
                }
            }
            else
            {
                this.my_message = (GameObject) UnityEngine.Object.Instantiate(this.message, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
                // The blocked notice has only this one text, whatever language is set.
                this.my_message.SendMessage("set_text", "The event is blocked!");
                this.my_message.SendMessage("button_mode", 1);
                this.my_message.SendMessage("get_host", base.gameObject);
            }
        }
    }

    public virtual void message_result(string value)
    {
        // Keeps the string passed by whichever object sends message_result.
        this.m_result = value;
    }

    public virtual void set_car_class_for_events()
    {
        // Index is the event number and value the lowest car_number that may start it: events 1-4
        // need 0, 5-10 need 1, 11-18 need 2, 19-24 need 3. Index 0 holds -1 and indices 25-99 stay
        // 0. For example, car_number 1 can start event 10 but not event 11.
        this.need_car_class[0] = -1;
        this.need_car_class[1] = 0;
        this.need_car_class[2] = 0;
        this.need_car_class[3] = 0;
        this.need_car_class[4] = 0;
        this.need_car_class[5] = 1;
        this.need_car_class[6] = 1;
        this.need_car_class[7] = 1;
        this.need_car_class[8] = 1;
        this.need_car_class[9] = 1;
        this.need_car_class[10] = 1;
        this.need_car_class[11] = 2;
        this.need_car_class[12] = 2;
        this.need_car_class[13] = 2;
        this.need_car_class[14] = 2;
        this.need_car_class[15] = 2;
        this.need_car_class[16] = 2;
        this.need_car_class[17] = 2;
        this.need_car_class[18] = 2;
        this.need_car_class[19] = 3;
        this.need_car_class[20] = 3;
        this.need_car_class[21] = 3;
        this.need_car_class[22] = 3;
        this.need_car_class[23] = 3;
        this.need_car_class[24] = 3;
    }

    public virtual void function_allow(int value)
    {
        // Sets the gate that press checks; any value other than 1 blocks presses.
        this.allow = value;
    }

    public virtual string convert_to_money(int value)
    {
        // Digits are copied back to front with a comma after each third one unless it is the last
        // digit, then reversed again and prefixed with "$". For example, 1234567 builds
        // "765,432,1", which becomes "$1,234,567", and 123456 gives "$123,456" with no leading
        // comma. The loops use the shared field i as their counter.
        string digits = value.ToString();
        string reversed = string.Empty;
        string result = string.Empty;
        int group_count = 0;
        this.i = 0;
        while (this.i < Extensions.get_length(digits))
        {
            reversed = RuntimeServices.op_Addition(reversed, digits.Substring((digits.Length - 1) - this.i, 1));
            group_count++;
            if (group_count == 3)
            {
                group_count = 0;
                if ((digits.Length > 3) && ((digits.Length - 1) != this.i))
                {
                    reversed = RuntimeServices.op_Addition(reversed, ",");
                }
            }
            this.i++;
        }
        this.i = 0;
        while (this.i < Extensions.get_length(reversed))
        {
            result = RuntimeServices.op_Addition(result, reversed.Substring((reversed.Length - 1) - this.i, 1));
            this.i++;
        }
        result = RuntimeServices.op_Addition("$", result);
        return result;
    }
}
