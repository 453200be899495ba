/*
 * Draws a speedometer dial in the bottom-right corner with a needle rotated from 45 degrees.
 * FixedUpdate recomputes the geometry and angle each step, and OnGUI draws them. During the race
 * (start_race == 1) the angle follows (speed + add_speed) × 225. Before the race it follows
 * first_speed × 255. At base_max_speed the needle and dial jitter and the tint eases toward red.
 */
using System;
using UnityEngine;

[Serializable]
public class speedometer_s : MonoBehaviour
{
    public Texture2D back_image;
    
    [HideInInspector]
    public float x;
    
    [HideInInspector]
    public float y;
    
    [HideInInspector]
    public float width;
    
    [HideInInspector]
    public float height;
    
    internal float one_pix;
    
    public Texture2D arrow_image;
    
    internal float arrow_x;
    
    internal float arrow_y;
    
    internal float arrow_width;
    
    internal float arrow_height;
    
    internal float default_angle;
    
    internal float angle;
    
    internal player_car_s car_s;
    
    internal Color col_green;
    
    internal Color col_red;
    
    internal Color my_color;
    
    internal float rand;

    public virtual void Main()
    {
    }

    public speedometer_s()
    {
        col_red = new Color(1, 0.5f, 0.5f, 1);
        // Starting tint is green; FixedUpdate overwrites it with white or blends it toward
        // col_red.
        my_color = new Color(0.5f, 1, 0.5f, 1);
    }

    public virtual void Start()
    {
        car_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
    }

    public virtual void FixedUpdate()
    {
        one_pix = Screen.height * 0.02f;
        height = Screen.height * 0.33f;
        width = height;
        x = Screen.width - width - one_pix;
        y = Screen.height - height - one_pix;
        arrow_height = height / 2;
        arrow_width = arrow_height / 6;
        arrow_x = x + width / 2 - arrow_width / 2;
        // The needle is height/12 wide and half the dial tall. Its top sits one_pix above the dial
        // centre, so it hangs down before rotation.
        arrow_y = y + height / 2 - one_pix;
        default_angle = 45;
        if (car_s.start_race == 1)
        {
            // Example: speed 0.4 and add_speed 0 give 45 + 90 = 135 degrees; negative speeds are
            // held at 45.
            angle = default_angle + (car_s.speed + car_s.add_speed) * 225;
            if (!(angle >= default_angle))
            {
                angle = default_angle;
            }
            my_color = new Color(1, 1, 1, 1);
            rand = 0;
        }
        else
        {
            angle = default_angle + car_s.first_speed * 255;
            if (!(angle >= default_angle))
            {
                angle = default_angle;
            }
            if (car_s.first_speed == car_s.base_max_speed)
            {
                // Adds ±2 degrees of random jitter; rand shifts both the dial and the needle by up
                // to ±2 px.
                angle = angle - 2;
                angle = angle + UnityEngine.Random.value * 4;
                // Moves 10% of the remaining way toward red each step while at maximum.
                my_color = Color.Lerp(my_color, col_red, 0.1f);
                rand = -2;
                rand = rand + UnityEngine.Random.value * 4;
            }
            else
            {
                rand = 0;
                my_color = new Color(1, 1, 1, 1);
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.color = my_color;
        GUI.DrawTexture(new Rect(x + rand, y + rand, width, height), back_image);
        // The rotation applies to everything drawn after it, so only the needle turns around the
        // dial centre.
        GUIUtility.RotateAroundPivot(angle, new Vector2(x + width / 2, y + height / 2));
        GUI.DrawTexture(new Rect(arrow_x + rand, arrow_y + rand, arrow_width, arrow_height), arrow_image);
    }

    public virtual void press()
    {
        print("!!!!!!!!!!!!!!!!!!");
    }
}
