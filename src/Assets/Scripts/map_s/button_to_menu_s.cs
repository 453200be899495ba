/*
 * Draws a round menu button with a gear behind it one button height below the screen centre and
 * loads "scene_base" when it is clicked or touched, or when Escape is pressed, as long as no
 * message object is open. Update redoes layout and reads input each frame, FixedUpdate turns the
 * gear while the mouse hovers, and OnGUI draws the gear and then the button. press is gated by
 * allow, which function_allow sets.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_to_menu_s : MonoBehaviour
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
    public Texture2D gear;
    private float angle;
    private int allow;
    private string language;

    public button_to_menu_s()
    {
        this.scale = 1f;
        this.allow = 1;
    }

    public virtual void Start()
    {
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
        this.language = PlayerPrefs.GetString("language");
    }

    public virtual void Update()
    {
        // A square 18% of screen height, centred horizontally and one button height below the
        // vertical centre; at 1080 px high that is 194.4 px with y at 637.2.
        this.height = Screen.height * 0.18f;
        this.width = this.height;
        this.x = (float) (Screen.width / 2) - (this.width / 2f);
        this.y = ((float) (Screen.height / 2) - (this.height / 2f)) + this.height;
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        // While any object tagged "tag_message" exists, both Escape and button input are ignored.
        if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
        {
            // Escape loads the base scene directly, without the allow gate or the five-frame wait.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("scene_base");
            }
            // Clicks and touches count only from the fifth frame without a message; the counter
            // never resets.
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
                        // activate latches at 1 once a touch begins and is never cleared.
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
                            // Only a touch that has just begun presses; a held touch only enlarges
                            // the button.
                            if (Input.GetTouch(this.i).phase == TouchPhase.Began)
                            {
                                this.press();
                            }
                        }
                        this.i++;
                    }
                }
                if ((((Screen.height - Input.mousePosition.y) > this.y) && ((Screen.height - Input.mousePosition.y) < (this.y + this.height))) && ((Input.mousePosition.x > this.x) && (Input.mousePosition.x < (this.x + this.width))))
                {
                    this.scale = 1.05f;
                    if (this.language == "eng")
                    {
                        GameObject.Find("button_info").SendMessage("set_text", "MAIN MENU");
                    }
                    else
                    {
                        GameObject.Find("button_info").SendMessage("set_text", "ВЫЙТИ В МЕНЮ");
                    }
                    if (Input.GetMouseButton(0))
                    {
                        this.scale = 1.1f;
                    }
                    if (Input.GetMouseButtonDown(0))
                    {
                        this.press();
                    }
                    // Returning here keeps the hover scale; the reset to 1 below is reached only
                    // when the mouse is outside the button.
                    return;
                }
                this.scale = 1;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        // The gear turns 0.2 degrees per fixed step only at the exact hover scale 1.05, not while
        // pressed at 1.1.
        if (this.scale == 1.05f)
        {
            this.angle -= 0.2f;
        }
    }

    public virtual void OnGUI()
    {
        GUIUtility.RotateAroundPivot(this.angle, new Vector2(this.x + (this.width / 2f), this.y + (this.height / 2f)));
        GUIUtility.ScaleAroundPivot(new Vector2(1.7f, 1.7f), new Vector2(this.x + (this.width / 2f), this.y + (this.height / 2f)));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.gear);
        // Resetting the matrix keeps the gear's rotation and 1.7 scale off the button.
        GUI.matrix = Matrix4x4.identity;
        GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + (this.width / 2f), this.y + (this.height / 2f)));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.button_image);
    }

    public virtual void press()
    {
        // Any value other than 1 set through function_allow blocks the scene change.
        if (this.allow == 1)
        {
            Application.LoadLevel("scene_base");
        }
    }

    public virtual void function_allow(int value)
    {
        this.allow = value;
    }
}
