/*
 * Draws a GUI slider whose thumb position maps to value between 0 and 1, and every tick turns that
 * value into the first row index for score_drawer_s. The layout is recomputed from the screen
 * height each tick. On Windows, a left click inside the track starts a drag that lasts until the
 * button is released. The mouse wheel nudges value by 0.1, and Update calls FixedUpdate so that
 * all of this also runs every rendered frame.
 */
using UnityEngine;

[System.Serializable]
public class board_slider_s : MonoBehaviour {

    public Texture2D slide_back_horizontal;
    public Texture2D slide_back_vertical;
    public Texture2D slide_button;
    public bool vertical = true;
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
    public float value = 0;
    private int me_enabled = 0;
    private float mouse_x;
    private float mouse_y;
    private float min_x;
    private float max_x;
    private float min_y;
    private float max_y;
    private score_drawer_s score_drawer_s;

    public virtual void Start() {
        value = 0;
        // The scene must contain an object named score_drawer with a score_drawer_s component,
        // because FixedUpdate writes to it on every tick.
        score_drawer_s = (GameObject.Find("score_drawer").GetComponent("score_drawer_s") as score_drawer_s);
    }

    public virtual void FixedUpdate() {
        x = Screen.height * x_koeff;
        y = Screen.height * y_koeff;

        if (!vertical) {
            width = Screen.height * width_koeff;
            height = Screen.height * height_koeff;
            button_y = y;
            button_width = width * 0.13f;
            button_height = button_width;
            min_x = x;
            max_x = x + width;
            // The thumb travels from min_x to max_x minus its own width; for example, x=100,
            // width=200, button_width=26 and value=0.5 give 100+174*0.5=187.
            button_x = min_x + ((max_x - button_width) - min_x) * value;
        }
        else {
            // In vertical mode the two size factors swap roles, so height_koeff sets the track's
            // width and width_koeff its length.
            width = Screen.height * height_koeff;
            height = Screen.height * width_koeff;
            button_x = x;
            button_height = height * 0.13f;
            button_width = button_height;
            min_y = y;
            max_y = y + height;
            min_x = x;
            max_x = x + width;
            button_y = min_y + ((max_y - button_height) - min_y) * value;
        }

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
            // The hit test uses GUI coordinates, so the mouse y is flipped with Screen.height
            // before it is compared against the track's top-left origin.
            if (Input.mousePosition.x > min_x)
                if (Input.mousePosition.x < max_x)
                    if (Screen.height - Input.mousePosition.y > y)
                        if (Screen.height - Input.mousePosition.y < y + height)
                            if (Input.GetMouseButtonDown(0))
                                me_enabled = 1;
            if (me_enabled == 1)
                if (!vertical) {
                    mouse_x = Input.mousePosition.x - button_width / 2;
                    if (!(mouse_x >= min_x))
                        mouse_x = min_x;
                    if (!(mouse_x <= max_x - button_width))
                        mouse_x = max_x - button_width;
                    button_x = mouse_x;
                }
                else {
                    mouse_y = Screen.height - Input.mousePosition.y - button_height / 2;
                    if (!(mouse_y >= min_y))
                        mouse_y = min_y;
                    if (!(mouse_y <= max_y - button_height))
                        mouse_y = max_y - button_height;
                    button_y = mouse_y;
                }
            if (Input.GetMouseButtonUp(0))
                me_enabled = 0;
        }

        // value is derived again from the thumb position on each tick, rounded to two decimals by
        // the string format, which inverts the mapping above.
        string temp = null;
        if (!vertical)
            temp = ((button_x - min_x) / ((max_x - button_width) - min_x)).ToString("#.##");
        else
            temp = ((button_y - min_y) / ((max_y - button_height) - min_y)).ToString("#.##");

        // The "#.##" format turns zero into an empty string, so it is replaced with "0" before
        // parsing.
        if (temp == string.Empty)
            temp = "0";
        
        value = UnityScript.Lang.UnityBuiltins.parseFloat(temp);
        // Maps value in 0..1 to a first row in 0..90; for example, 0.55 gives Ceil(49.5)=50, and
        // score_drawer_s then shows ten rows from there.
        score_drawer_s.start_i = (int)Mathf.Ceil(value * 90);
    }

    public virtual void Update() {
        FixedUpdate();
        // Scrolling down raises value by 0.1 up to 1, and scrolling up lowers it down to 0.
        if (Input.GetAxis("Mouse ScrollWheel") < 0) {
            if (value < 1)
                value += 0.1f;
            if (value > 1)
                value = 1;
        }
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if (value > 0)
                value -= 0.1f;
            if (value < 0)
                value = 0;
        }
    }

    public virtual void OnGUI() {
        if (!vertical)
            GUI.DrawTexture(new Rect(x, y, width, height), slide_back_vertical);
        else
            GUI.DrawTexture(new Rect(x, y, width, height), slide_back_horizontal);
        GUI.DrawTexture(new Rect(button_x, button_y, button_width, button_height), slide_button);
    }
}
