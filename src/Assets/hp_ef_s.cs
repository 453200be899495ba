/*
 * Short-lived particle created by hp_bar_s. It picks one of two textures and moves by a fixed
 * random step each FixedUpdate. After ten steps it fades and then destroys itself. set_coord
 * supplies the start position in GUI pixels; until then x and y are 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class hp_ef_s : MonoBehaviour
{
    public Texture2D image1;
    
    public Texture2D image2;
    
    internal Texture2D curr_image;
    
    internal float x;
    
    internal float y;
    
    internal float width;
    
    internal float height;
    
    internal float alpha;
    
    internal float up;
    
    internal float side;
    
    internal int rel;

    public virtual void Main()
    {
    }

    public hp_ef_s()
    {
        alpha = 1;
    }

    public virtual void Start()
    {
        curr_image = image1;
        // image2 is used only when the roll exceeds 0.7, about 30% of the time.
        if (!(UnityEngine.Random.value <= 0.7f))
        {
            curr_image = image2;
        }
        height = Screen.height * 0.01f;
        width = height;
        // Vertical step is between -2 and 2 pixels; side gives a leftward drift of 0 to 4 pixels
        // per step.
        up = -2;
        up = up + UnityEngine.Random.value * 4;
        side = UnityEngine.Random.value * 4;
    }

    public virtual void FixedUpdate()
    {
        rel++;
        if (rel > 10)
        {
            // From alpha 1, losing 0.05 per step after step 10 takes about 20 more steps to reach
            // 0 and destroy the object.
            alpha = alpha - 0.05f;
        }
        if (!(alpha > 0))
        {
            Destroy(gameObject);
        }
        y = y + up;
        x = x - side;
    }

    public virtual void set_coord(Vector2 value)
    {
        x = value.x;
        y = value.y;
    }

    public virtual void OnGUI()
    {
        GUI.color = new Color(1, 1, 1, alpha);
        // A depth of -1000 puts the particle in front of GUI drawn at a higher depth, such as the
        // bar's default of 0.
        GUI.depth = -1000;
        GUI.DrawTexture(new Rect(x, y, width, height), curr_image);
    }
}
