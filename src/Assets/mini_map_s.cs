/*
 * Draws a minimap: a background texture, a marker for each "tag_enemy" object and a marker for the
 * player. Every third FixedUpdate it maps world z and x positions through start_coords and scales
 * into map pixels. OnGUI scales everything by 1/global_size around the map corner, mirrors the
 * markers by flip_x and flip_y, and swaps their axes when rechange is set. With map_correction on,
 * it records the first enemy's position every 20 steps into a 1000-entry buffer and draws those
 * points as well.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class mini_map_s : MonoBehaviour
{
    public float global_size;
    
    public Texture2D enemy_image;
    
    public Texture2D player_image;
    
    public Texture2D curr_map;
    
    public float map_x;
    
    public float map_y;
    
    internal float my_map_x;
    
    internal float my_map_y;
    
    internal float map_width;
    
    internal float map_height;
    
    public Vector2 start_coords;
    
    public Vector2 scales;
    
    /// <summary>
    /// Start replaces this array with all found enemies, but enemy_coord keeps seven slots, so the
    /// scene must have at most seven tag_enemy objects.
    /// </summary>
    internal GameObject[] enemys;
    
    internal Vector2[] enemy_coord;
    
    internal float enemy_width;
    
    internal Vector2[] enemy_coord_test;
    
    internal int test_coord;
    
    internal int i;
    
    internal int test_coord_step;
    
    internal float size_scale;
    
    internal float screen_size;
    
    internal player_car_s player_s;
    
    internal Vector2 player_coord;
    
    public int flip_x;
    
    public int flip_y;
    
    public bool rechange;
    
    /// <summary>
    /// Cycles 1, 2, 3 then 0; positions and sizes are recomputed only on the third step, so until
    /// then they are all zero.
    /// </summary>
    internal int refresh_coord;
    
    public bool map_correction;

    public virtual void Main()
    {
    }

    public mini_map_s()
    {
        enemys = new GameObject[7];
        enemy_coord = new Vector2[7];
        enemy_coord_test = new Vector2[1000];
    }

    public virtual void Start()
    {
        player_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
        enemys = GameObject.FindGameObjectsWithTag("tag_enemy");
        // OnGUI's scale factor is Screen.height / size_scale = 1 / global_size; a global_size of
        // 0.5 draws the map at double size.
        size_scale = global_size * Screen.height;
    }

    public virtual void FixedUpdate()
    {
        refresh_coord++;
        if (refresh_coord == 3)
        {
            refresh_coord = 0;
            enemy_width = Screen.height * 0.01f;
            size_scale = global_size * Screen.height;
            screen_size = Screen.height * 0.0023f;
            my_map_x = map_x * Screen.height;
            my_map_y = map_y * Screen.height;
            map_width = Screen.height * 0.25f;
            map_height = map_width;
            for (i = 0; i < Extensions.get_length(enemys); i++)
            {
                // World z maps to map x and world x maps to map y. Example at Screen.height 1000
                // (screen_size 2.3), with start_coords.x 10, z 20 and scales.x 2: (10 + 40) × 2.3
                // = 115 px from the map's left edge.
                enemy_coord[i].x = (start_coords.x + enemys[i].transform.position.z * scales.x) * screen_size;
                enemy_coord[i].y = (start_coords.y + enemys[i].transform.position.x * scales.y) * screen_size;
            }
            player_coord.x = (start_coords.x + player_s.transform.position.z * scales.x) * screen_size;
            player_coord.y = (start_coords.y + player_s.transform.position.x * scales.y) * screen_size;
        }
        // Recording stops after 990 samples and needs at least one enemy in enemys.
        if (map_correction && test_coord < 990)
        {
            test_coord_step++;
            if (test_coord_step == 20)
            {
                test_coord_step = 0;
                enemy_coord_test[test_coord].x = enemys[0].transform.position.z;
                enemy_coord_test[test_coord].y = enemys[0].transform.position.x;
                test_coord++;
            }
        }
    }

    public virtual void OnGUI()
    {
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / size_scale, Screen.height / size_scale), new Vector2(my_map_x, my_map_y));
        GUI.DrawTexture(new Rect(my_map_x, my_map_y, map_width, map_height), curr_map);
        // flip_x and flip_y are integer scale factors: -1 mirrors the markers about the map's
        // top-left corner. The background was drawn before this line, so it is not mirrored.
        GUIUtility.ScaleAroundPivot(new Vector2(flip_x, flip_y), new Vector2(my_map_x, my_map_y));
        for (i = 0; i < Extensions.get_length(enemys); i++)
        {
            if (!rechange)
            {
                GUI.DrawTexture(new Rect(my_map_x + (enemy_coord[i].x - enemy_width / 2), my_map_y + (enemy_coord[i].y - enemy_width / 2), enemy_width, enemy_width), enemy_image);
            }
            else
            {
                GUI.DrawTexture(new Rect(my_map_x + (enemy_coord[i].y - enemy_width / 2), my_map_y + (enemy_coord[i].x - enemy_width / 2), enemy_width, enemy_width), enemy_image);
            }
        }
        if (!rechange)
        {
            GUI.DrawTexture(new Rect(my_map_x + (player_coord.x - enemy_width / 2), my_map_y + (player_coord.y - enemy_width / 2), enemy_width, enemy_width), player_image);
        }
        else
        {
            GUI.DrawTexture(new Rect(my_map_x + (player_coord.y - enemy_width / 2), my_map_y + (player_coord.x - enemy_width / 2), enemy_width, enemy_width), player_image);
        }
        if (map_correction)
        {
            // All 1000 slots are drawn; slots not yet recorded hold (0, 0) and land on the point
            // that start_coords alone maps to.
            for (i = 0; i < 1000; i++)
            {
                float point_x = (start_coords.x + enemy_coord_test[i].x * scales.x) * screen_size;
                float point_y = (start_coords.y + enemy_coord_test[i].y * scales.y) * screen_size;
                if (!rechange)
                {
                    GUI.DrawTexture(new Rect(my_map_x + (point_x - enemy_width / 2), my_map_y + (point_y - enemy_width / 2), enemy_width, enemy_width), enemy_image);
                    continue;
                }
                GUI.DrawTexture(new Rect(my_map_x + (point_y - enemy_width / 2), my_map_y + (point_x - enemy_width / 2), enemy_width, enemy_width), enemy_image);
            }
        }
    }
}
