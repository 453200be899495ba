/*
 * Draws the player's health bar in the bottom-right corner as one of the frames textures, chosen
 * from player_car_s.hp treated as a fraction from 0 to 1. Each FixedUpdate recomputes the layout
 * and compares hp with the previous step. When hp has changed, the bar shakes; at most once every
 * 31 steps it also spawns twelve hp_ef objects at the fill edge through set_coord.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class hp_bar_s : MonoBehaviour
{
    public GameObject hp_ef;
    
    public Texture2D[] frames;
    
    internal float one_pix;
    
    internal float height;
    
    internal float width;
    
    internal float x;
    
    internal float y;
    
    internal player_car_s player_s;
    
    internal float curr_frame;
    
    internal float pre_hp;
    
    /// <summary>
    /// FixedUpdate steps since the last particle burst, capped at 100.
    /// </summary>
    internal int ef_rel;
    
    internal float shake;
    
    internal int i;

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        player_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
        pre_hp = player_s.hp;
    }

    public virtual void FixedUpdate()
    {
        if (ef_rel < 100)
        {
            ef_rel++;
        }
        one_pix = Screen.height * 0.02f;
        height = Screen.height * 0.1f;
        width = height * 3;
        x = Screen.width - width * 2.1f;
        y = Screen.height - height - one_pix;
        if (!(shake <= 0.01f))
        {
            // The shake shrinks by 10% each step and offsets x and y randomly within ±shake.
            shake = shake - shake / 10;
            x = x - shake;
            x = x + UnityEngine.Random.value * shake * 2;
            y = y - shake;
            y = y + UnityEngine.Random.value * shake * 2;
        }
        // Example: hp 0.5 gives ceil(4.5) = 5; hp 0.01 gives 1; hp 1 gives 9; hp at or below 0
        // gives 0. frames therefore needs at least ten entries.
        curr_frame = Mathf.Ceil(player_s.hp * 9);
        if (player_s.hp == 1)
        {
            curr_frame = 9;
        }
        if (!(player_s.hp > 0))
        {
            curr_frame = 0;
        }
        if (pre_hp != player_s.hp)
        {
            shake = one_pix;
            if (ef_rel > 30)
            {
                ef_rel = 0;
                // i runs from 1 to 12 and stacks particles height/15 apart. The x offset grows
                // with lost health: at hp 0.6 and one_pix 20, it is 0.4 × 270 = 108.
                for (i = 1; i < 13; i++)
                {
                    ((GameObject)Instantiate(hp_ef, Vector3.zero, Quaternion.identity)).SendMessage("set_coord", new Vector2(x + (1 - player_s.hp) * (one_pix * 13.5f), y + i * (height / 15)));
                }
            }
        }
        pre_hp = player_s.hp;
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(x, y, width, height), frames[(int)curr_frame]);
    }
}
