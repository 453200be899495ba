/*
 * On Start, writes a full set of default save values when the second_launch marker is absent, then
 * sets screen mode and resolution from the saved settings. Update wipes every saved value on a key
 * chord. cut_name drops the last underscore and everything after it. The loop counters i and i2
 * are fields shared by Start and cut_name.
 */
using System;

[System.Serializable()]
public class variables_s : UnityEngine.MonoBehaviour
{
    private int i;
    private int i2;
    /// <summary>
    /// Resolution table that Start indexes with the saved resolution setting scaled to 0 through 9.
    /// </summary>
    private UnityEngine.Vector2[] scr_text = new UnityEngine.Vector2[10];
    private float curr_res;

    public virtual void Start()
    {
        scr_text[0] = new UnityEngine.Vector2(800, 600);
        scr_text[1] = new UnityEngine.Vector2(1024, 768);
        scr_text[2] = new UnityEngine.Vector2(1152, 864);
        scr_text[3] = new UnityEngine.Vector2(1280, 720);
        scr_text[4] = new UnityEngine.Vector2(1280, 768);
        scr_text[5] = new UnityEngine.Vector2(1280, 800);
        scr_text[6] = new UnityEngine.Vector2(1360, 768);
        scr_text[7] = new UnityEngine.Vector2(1366, 768);
        scr_text[8] = new UnityEngine.Vector2(1600, 900);
        scr_text[9] = new UnityEngine.Vector2(1900, 1200);
        // GetString gives an empty string for a key never set, so this branch runs on a first
        // launch or after the wipe in Update; setting second_launch below stops it from running
        // again.
        if (UnityEngine.PlayerPrefs.GetString("second_launch") == string.Empty)
        {
            UnityEngine.PlayerPrefs.SetInt("gc_death", 0);
            UnityEngine.PlayerPrefs.SetInt("gc_enemy_death", 0);
            UnityEngine.PlayerPrefs.SetInt("gc_money", 0);
            UnityEngine.PlayerPrefs.SetInt("gc_lose", 0);
            UnityEngine.PlayerPrefs.SetInt("gc_win", 0);
            UnityEngine.PlayerPrefs.SetFloat("resolution", 0.3f);
            UnityEngine.PlayerPrefs.SetFloat("music_value", 100);
            UnityEngine.PlayerPrefs.SetFloat("sound_value", 80);
            UnityEngine.PlayerPrefs.SetFloat("screen_mode", 1);
            UnityEngine.PlayerPrefs.SetInt("car_number", - 1);
            UnityEngine.PlayerPrefs.SetString("second_launch", "1");
            UnityEngine.PlayerPrefs.SetInt("money", 5000);
            UnityEngine.PlayerPrefs.SetInt("camera_view", 0);
            UnityEngine.PlayerPrefs.SetInt("car_cost", 0);
            UnityEngine.PlayerPrefs.SetInt("pre_car_number", - 1);
            // Thirty score and time slots, score_for_event0 through score_for_event29, start as
            // NOTHING.
            for (i = 0; i < 30; i++)
            {
                UnityEngine.PlayerPrefs.SetString("score_for_event" + i, "NOTHING");
                UnityEngine.PlayerPrefs.SetString("time_for_event" + i, "NOTHING");
            }
            UnityEngine.PlayerPrefs.SetInt("lvl_armor", 0);
            UnityEngine.PlayerPrefs.SetInt("lvl_hydra", 0);
            UnityEngine.PlayerPrefs.SetInt("lvl_tire", 0);
            UnityEngine.PlayerPrefs.SetInt("lvl_engine", 0);
            UnityEngine.PlayerPrefs.SetInt("lvl_weapon", 3);
            UnityEngine.PlayerPrefs.SetInt("lvl_nitro", 3);
            UnityEngine.PlayerPrefs.SetInt("first_blood", 0);
            UnityEngine.PlayerPrefs.SetInt("invisibility", 0);
            UnityEngine.PlayerPrefs.SetInt("invisibility2", 0);
            UnityEngine.PlayerPrefs.SetInt("invisibility3", 0);
            UnityEngine.PlayerPrefs.SetInt("king_of_the_beach", 0);
            UnityEngine.PlayerPrefs.SetInt("game_completed", 0);
            UnityEngine.PlayerPrefs.SetInt("destruction_master", 0);
            UnityEngine.PlayerPrefs.SetInt("weapon_maniac", 0);
            UnityEngine.PlayerPrefs.SetInt("money_bag", 0);
            UnityEngine.PlayerPrefs.SetInt("upgrades_maniac", 0);
            UnityEngine.PlayerPrefs.SetString("language", "eng");
            UnityEngine.PlayerPrefs.SetString("name_id", "_" + UnityEngine.Random.value);
            UnityEngine.Debug.Log("VARS IS DEFAULT");
        }
        curr_res = UnityEngine.PlayerPrefs.GetFloat("resolution");
        // Ceiling turns the 0 to 1 setting into an index: the default 0.3 gives Ceil(2.7) = 3,
        // which is 1280x720; 0 gives 800x600 and 1 gives 1900x1200.
        curr_res = UnityEngine.Mathf.Ceil(curr_res * 9);
        // Screen mode 1 uses full screen at the table's size, and any other value gives a 960x540
        // window.
        if (UnityEngine.PlayerPrefs.GetFloat("screen_mode") == 1)
            UnityEngine.Screen.SetResolution(((int)(UnityEngine.Mathf.Ceil(scr_text[(int)curr_res].x))), ((int)(UnityEngine.Mathf.Ceil(scr_text[(int)curr_res].y))), true);
        else
            UnityEngine.Screen.SetResolution(960, 540, false);
    }

    public virtual void Update()
    {
        // GetKeyDown is true only on the frame F9 goes down, so S and D must already be held.
        if (UnityEngine.Input.GetKeyDown("f9") && UnityEngine.Input.GetKey("s") && UnityEngine.Input.GetKey("d"))
        {
            UnityEngine.PlayerPrefs.DeleteAll();
            UnityEngine.Debug.Log("Memory is clear");
        }
    }

    public virtual string cut_name(string value)
    {
        string curr_str = value;
        i2 = 0;
        // Scans from the end for the last underscore, and i2 becomes the count of characters to
        // drop, the underscore included. For "car_12" the match is at i = 4, so i2 = 6 - 4 + 1 = 3
        // and "car" is returned. With no underscore, i2 stays 0 and the whole string comes back.
        for (i = value.Length; i > 0; i--)
            if (value.Substring(i - 1, 1) == "_")
            {
                i2 = value.Length - i + 1;
                break;
            }
        curr_str = value.Substring(0, value.Length - i2);
        return curr_str;
    }

    public virtual void Main()
    {
    }
}
