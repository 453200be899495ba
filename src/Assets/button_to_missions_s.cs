/*
 * Draws a button in the top-left corner that loads the "scene_missions" scene, and also loads it
 * on Escape. Each Update runs only while no object tagged "tag_message" exists. It recomputes the
 * button rectangle from the screen height and waits five frames. It then hit-tests touches and the
 * mouse against the rectangle, sets scale for the hover or press look, and calls press on a new
 * touch or click. OnGUI draws the texture chosen by the "language" value in PlayerPrefs, scaled
 * around the button centre.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_to_missions_s : MonoBehaviour
{
    public Texture2D button_image;
    
    public Texture2D button_image_rus;
    
    /// <summary>
    /// Last touch tested, in GUI coordinates where y counts down from the top of the screen.
    /// </summary>
    [HideInInspector]
    public float touch_x;
    
    [HideInInspector]
    public float touch_y;
    
    [HideInInspector]
    public float width;
    
    [HideInInspector]
    public float height;
    
    /// <summary>
    /// Touch hit rectangle; Update makes it equal to the drawing rectangle every frame before
    /// testing.
    /// </summary>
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
    /// Drawing scale read by OnGUI: 1 at rest, 1.05 while the mouse hovers, 1.1 while pressed.
    /// </summary>
    internal float scale;
    
    internal float test_x;
    
    internal float test_y;
    
    internal float test_width;
    
    internal float test_height;
    
    /// <summary>
    /// Counts Update frames up to 5; touch and mouse input is only handled once it reaches 5.
    /// </summary>
    internal int time;
    
    internal int i;
    
    internal float mouse_x;
    
    internal float mouse_y;
    
    /// <summary>
    /// Set to 1 by the first Began touch and never cleared, so from then on every frame's touches
    /// are hit-tested.
    /// </summary>
    internal int activate;
    
    internal float one_pix;
    
    internal string language;

    public virtual void Main()
    {
    }

    public button_to_missions_s()
    {
        scale = 1;
    }

    public virtual void Start()
    {
        // Read once; OnGUI shows button_image only for "eng" and button_image_rus for any other
        // value.
        language = PlayerPrefs.GetString("language");
        x = Screen.width / 2 - width / 2;
        y = Screen.height / 2 - height / 2;
        width = Screen.width / 5;
        height = Screen.height / 8;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if (mask_width != width)
        {
            float raz_x = mask_width - width;
            mask_x = mask_x - raz_x / 2;
        }
        if (mask_height != height)
        {
            float raz_y = mask_height - height;
            mask_y = mask_y - raz_y / 2;
        }
    }

    public virtual void Update()
    {
        // While a tag_message object exists, Escape and clicks are ignored and the last rectangle
        // and scale stay as they were.
        if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
        {
            if (Input.GetKeyDown("escape"))
            {
                Application.LoadLevel("scene_missions");
            }
            // Example at Screen.height 1000: y = -24, height = 100, width = 290, x ≈ 64.4, so the
            // image starts slightly above the top edge.
            y = Screen.height * -0.02400001f;
            height = Screen.height * 0.1f;
            width = height * 2.9f;
            x = width / 4.5f;
            mask_width = width;
            mask_height = height;
            mask_x = x;
            mask_y = y;
            if (time < 5)
            {
                time++;
            }
            if (time == 5)
            {
                mouse_x = Input.mousePosition.x;
                // Converts to GUI space; at height 1000 a mouse y of 900 becomes 100.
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
                    // With no touches the scale is reset here, and the mouse test below may raise
                    // it again.
                    scale = 1;
                }
                if (activate == 1)
                {
                    i = 0;
                    while (i < Input.touchCount)
                    {
                        touch_x = Input.GetTouch(i).position.x;
                        touch_y = Screen.height - Input.GetTouch(i).position.y;
                        // Strict comparisons, so a touch exactly on an edge is outside.
                        if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
                        {
                            scale = 1.1f;
                            print("pressed");
                            // press only fires on a Began phase, so a held finger enlarges the
                            // button without reloading every frame.
                            if (Input.GetTouch(i).phase == TouchPhase.Began)
                            {
                                press();
                            }
                        }
                        i++;
                    }
                }
                // The mouse is tested against x, y, width and height, not the mask fields. The
                // early return keeps the hover scale; falling through resets it to 1.
                if (!(Screen.height - Input.mousePosition.y <= y))
                {
                    if (!(Screen.height - Input.mousePosition.y >= y + height))
                    {
                        if (!(Input.mousePosition.x <= x))
                        {
                            if (!(Input.mousePosition.x >= x + width))
                            {
                                scale = 1.05f;
                                if (Input.GetMouseButton(0))
                                {
                                    scale = 1.1f;
                                }
                                if (Input.GetMouseButtonDown(0))
                                {
                                    press();
                                }
                                return;
                            }
                        }
                    }
                }
                scale = 1;
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.color = new Color(1, 1, 0.8f, 1);
        // Scaling around the rectangle centre makes the enlargement grow evenly on all sides.
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
        if (language == "eng")
        {
            GUI.DrawTexture(new Rect(x, y, width, height), button_image);
        }
        else
        {
            GUI.DrawTexture(new Rect(x, y, width, height), button_image_rus);
        }
    }

    public virtual void press()
    {
        Application.LoadLevel("scene_missions");
    }
}
