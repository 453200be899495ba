/*
 * Draws a square button in the top-right corner that grows on hover or touch, and loads
 * scene_missions when it is clicked or tapped. Update recomputes the rectangle from the screen
 * width every frame and ignores input for the first five frames. OnGUI then draws the texture
 * scaled by the value Update left behind.
 */
using UnityEngine;

[System.Serializable]
public class button_board_back_s : MonoBehaviour {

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
    private float scale = 1;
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
    /// The first Update overwrites every position and size set here.
    /// </summary>
    public virtual void Start() {
        x = Screen.width / 2 - width / 2;
        y = Screen.height / 2 - height / 2;
        width = Screen.width / 5;
        height = Screen.height / 8;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if (mask_width != width) {
            float raz_x = mask_width - width;
            mask_x -= raz_x / 2;
        }
        if (mask_height != height) {
            float raz_y = mask_height - height;
            mask_y -= raz_y / 2;
        }
    }

    public virtual void Update() {
        // The side is 11% of the screen width; on a 1920-wide screen that is 211.2 pixels, placed
        // at x 1708.8, y 0.
        width = Screen.width * 0.11f;
        height = width;
        x = Screen.width - width;
        y = 0;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        // Counts up to five and stays there, so input handling begins on the fifth Update.
        if (time < 5)
            time = time + 1;
        if (time == 5) {
            mouse_x = Input.mousePosition.x;
            mouse_y = Screen.height - Input.mousePosition.y;
            // activate is set to 1 by the first touch that begins and is never cleared, so from
            // then on every touch is hit-tested.
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                    activate = 1;
            }
            else
                scale = 1;
            if (activate == 1)
                for (i = 0;i < Input.touchCount;i++) {
                    touch_x = Input.GetTouch(i).position.x;
                    touch_y = Screen.height - Input.GetTouch(i).position.y;
                    if (touch_x > mask_x)
                        if (touch_x < mask_x + mask_width)
                            if (touch_y > mask_y)
                                if (touch_y < mask_y + mask_height) {
                                    scale = 1.1f;
                                    print("pressed");
                                    // Only a touch in its Began phase calls press, so a finger
                                    // held on the button fires it just once.
                                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                                        press();
                                }
                }
            // Mouse hover scales the button to 1.05 and a held button to 1.1, and a fresh click
            // calls press; the return skips the reset to 1 below.
            if (Screen.height - Input.mousePosition.y > y)
                if (Screen.height - Input.mousePosition.y < y + height)
                    if (Input.mousePosition.x > x)
                        if (Input.mousePosition.x < x + width) {
                            scale = 1.05f;
                            if (Input.GetMouseButton(0))
                                scale = 1.1f;
                            if (Input.GetMouseButtonDown(0))
                                press();
                            return;
                        }
            scale = 1;
        }
    }

    public virtual void OnGUI() {
        // Scaling around the button's centre makes it grow in place rather than toward a corner.
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
    }

    public virtual void press() {
        Application.LoadLevel("scene_missions");
    }
}
