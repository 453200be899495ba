/*
 * Runs the same slider layout as slidebar_s, but does all its work in Update and sends no line
 * index. Start loads slider_value, and each frame the track and knob are recomputed from
 * screen-height coefficients and the knob is placed by value. On the Windows editor or player, the
 * mouse can drag the knob, and slider_value is saved on release. The value is then read back from
 * the knob, rounded to two decimals, and OnGUI draws the track and knob.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class slidebar_base_s : MonoBehaviour
{
    public Texture2D slide_back_horizontal;
    public Texture2D slide_back_vertical;
    public Texture2D slide_button;
    public bool vertical;
    public float x_koeff;
    public float y_koeff;
    public float width_koeff;
    public float height_koeff;
    private float x;
    private float y;
    private float width;
    private float height;
    private float button_x;
    private float button_y;
    private float button_width;
    private float button_height;
    public float value;
    private int me_enabled;
    private float mouse_x;
    private float mouse_y;
    private float min_x;
    private float max_x;
    private float min_y;
    private float max_y;

    public slidebar_base_s()
    {
        this.vertical = true;
    }

    public virtual void Start()
    {
        // slidebar_s also writes slider_value on release, so both sliders share this stored
        // position.
        this.value = PlayerPrefs.GetFloat("slider_value");
    }

    public virtual void Update()
    {
        // Sizes depend on screen height only; in vertical mode the width and height coefficients
        // swap roles, and the knob is a square 13% of the track length.
        this.x = Screen.height * this.x_koeff;
        this.y = Screen.height * this.y_koeff;
        if (!this.vertical)
        {
            this.width = Screen.height * this.width_koeff;
            this.height = Screen.height * this.height_koeff;
            this.button_y = this.y;
            this.button_width = this.width * 0.13f;
            this.button_height = this.button_width;
            this.min_x = this.x;
            this.max_x = this.x + this.width;
            // Knob travel is the track length less the knob size, so value 0.5 centres it: a 300
            // px track with a 39 px knob puts it 130.5 px from the start.
            this.button_x = this.min_x + (((this.max_x - this.button_width) - this.min_x) * this.value);
        }
        else
        {
            this.width = Screen.height * this.height_koeff;
            this.height = Screen.height * this.width_koeff;
            this.button_x = this.x;
            this.button_height = this.height * 0.13f;
            this.button_width = this.button_height;
            this.min_y = this.y;
            this.max_y = this.y + this.height;
            this.min_x = this.x;
            this.max_x = this.x + this.width;
            this.button_y = this.min_y + (((this.max_y - this.button_height) - this.min_y) * this.value);
        }
        // Dragging is handled only on these two platforms; elsewhere the knob just follows the
        // stored value.
        if ((Application.platform == RuntimePlatform.WindowsEditor) || (Application.platform == RuntimePlatform.WindowsPlayer))
        {
            // A press inside the track starts a drag, which lasts until the button goes up
            // anywhere.
            if ((((Input.mousePosition.x > this.min_x) && (Input.mousePosition.x < this.max_x)) && ((Screen.height - Input.mousePosition.y) > this.y)) && ((Screen.height - Input.mousePosition.y) < (this.y + this.height)))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    this.me_enabled = 1;
                }
            }
            if (this.me_enabled == 1)
            {
                if (!this.vertical)
                {
                    // The knob is centred on the pointer and clamped to its travel.
                    this.mouse_x = Input.mousePosition.x - (this.button_width / 2f);
                    if (!(this.mouse_x >= this.min_x))
                    {
                        this.mouse_x = this.min_x;
                    }
                    if (!(this.mouse_x <= (this.max_x - this.button_width)))
                    {
                        this.mouse_x = this.max_x - this.button_width;
                    }
                    this.button_x = this.mouse_x;
                }
                else
                {
                    this.mouse_y = (Screen.height - Input.mousePosition.y) - (this.button_height / 2f);
                    if (!(this.mouse_y >= this.min_y))
                    {
                        this.mouse_y = this.min_y;
                    }
                    if (!(this.mouse_y <= (this.max_y - this.button_height)))
                    {
                        this.mouse_y = this.max_y - this.button_height;
                    }
                    this.button_y = this.mouse_y;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                PlayerPrefs.SetFloat("slider_value", this.value);
                this.me_enabled = 0;
            }
        }
        string temp = null;
        if (!this.vertical)
        {
            // Formatting with "#.##" keeps two decimals and yields an empty string at zero, which
            // the fallback turns into "0"; e.g. 0.456 is read back as 0.46.
            temp = ((this.button_x - this.min_x) / ((this.max_x - this.button_width) - this.min_x)).ToString("#.##");
        }
        else
        {
            temp = ((this.button_y - this.min_y) / ((this.max_y - this.button_height) - this.min_y)).ToString("#.##");
        }
        if (temp == string.Empty)
        {
            temp = "0";
        }
        this.value = UnityBuiltins.parseFloat(temp);
    }

    public virtual void OnGUI()
    {
        if (!this.vertical)
        {
            GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.slide_back_vertical);
        }
        else
        {
            GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.slide_back_horizontal);
        }
        GUI.DrawTexture(new Rect(this.button_x, this.button_y, this.button_width, this.button_height), this.slide_button);
    }
}
