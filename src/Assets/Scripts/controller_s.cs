/*
 * Runs a race. Start gathers the tagged enemy cars, the player car, the number of control points
 * and the camera, and sends the lap count to the gui object. Each physics step, FixedUpdate
 * records the order in which cars cross the finish, shakes the camera and eases it back, opens the
 * finish GUI once the player is done and advances the race clock. Other objects ask for shakes
 * through cam_quake or cam_quake_force, which share quake_rel and was_force as cooldowns. The
 * place, time and prize table come together when the player finishes.
 */
using System;

[System.Serializable()]
public class controller_s : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Laps needed to finish; Start also sends this value to the gui object.
    /// </summary>
    public int need_laps;
    private enemy_s car1_s;
    private enemy_s car2_s;
    private enemy_s car3_s;
    private enemy_s car4_s;
    private enemy_s car5_s;
    private player_car_s player_car_s;
    private int total_points;
    /// <summary>
    /// Driver names in finishing order, with an empty string while a place is still open; six slots
    /// cover the player and up to five enemies.
    /// </summary>
    private string[] finish = new string[6];
    private enemy_s[] enemy_s = new enemy_s[5];
    public UnityEngine.GUIStyle font;
    private int curr_place;
    private int i;
    private int i2;
    private UnityEngine.GameObject[] all_enemy;
    private int total_enemy;
    private UnityEngine.Camera real_camera;
    private float start_z;
    private float quake_bias;
    /// <summary>
    /// Divisor for easing the camera back: 1 snaps it home in a single step, while larger values
    /// return it more slowly.
    /// </summary>
    private float cam_to_start_speed = 1;
    private float quake_down_speed;
    private int one_finish;
    private UnityEngine.GameObject my_finish_gui;
    public UnityEngine.GameObject finish_gui;
    public UnityEngine.Vector3 my_time;
    private float min;
    private float sec;
    private float mil;
    /// <summary>
    /// Prize for each finishing place, where index 0 is first.
    /// </summary>
    public int[] prizes = new int[6];
    /// <summary>
    /// Steps since the last accepted shake, capped at 100; was_force counts down the 50-step lock
    /// after a forced shake.
    /// </summary>
    private int quake_rel;
    private int was_force;

    public virtual void Start()
    {
        all_enemy = UnityEngine.GameObject.FindGameObjectsWithTag("tag_enemy");
        // Enemies found by tag fill enemy_s in the order found, and the array has room for five.
        for (i = 0; i < all_enemy.Length; i++)
            this.enemy_s[i] = ((enemy_s)(this.all_enemy[i].GetComponent("enemy_s")));
        total_enemy = UnityEngine.GameObject.FindGameObjectsWithTag("tag_enemy").Length;
        this.player_car_s = ((player_car_s)(UnityEngine.GameObject.Find("player_car").GetComponent("player_car_s")));
        total_points = UnityEngine.GameObject.FindGameObjectsWithTag("tag_control_point").Length;
        // Opens one place for the player and one for each enemy.
        for (i = 0; i < total_enemy + 1; i++)
            finish[i] = string.Empty;
        real_camera = ((UnityEngine.Camera)UnityEngine.GameObject.Find("real_camera").GetComponent(typeof(UnityEngine.Camera)));
        start_z = real_camera.transform.localPosition.z;
        UnityEngine.GameObject.Find("gui").SendMessage("set_max_lap", need_laps);
    }

    public virtual void FixedUpdate()
    {
        // Fills the first open place. The player is checked before the enemies, so if both finish
        // in the same step the player gets the earlier place, and each further enemy finishing in
        // that step takes the next slot through ++i2. The was_finish flag keeps any car from being
        // placed twice.
        for (i2 = 0; i2 < total_enemy + 1; i2++)
            if (finish[i2] == string.Empty)
            {
                // A car finishes once passed_point exceeds total_points*need_laps + 1: with 10
                // points and 3 laps it needs 32.
                if (this.player_car_s.passed_point > total_points * need_laps + 1 && this.player_car_s.was_finish == 0)
                {
                    this.player_car_s.was_finish = 1;
                    finish[i2] = (this.player_car_s.driver_name);
                }
                for (i = 0; i < total_enemy; i++)
                {
                    if (this.enemy_s[i].passed_point > total_points * need_laps + 1 && this.enemy_s[i].was_finish == 0)
                    {
                        this.enemy_s[i].was_finish = 1;
                        if (finish[i2] == string.Empty)
                            finish[i2] = (this.enemy_s[i].driver_name);
                        else
                            finish[++i2] = (this.enemy_s[i].driver_name);
                    }
                }
            }
        
        UnityEngine.Vector3 cam_pos;
        // Each axis is offset by a random amount between -quake_bias and +quake_bias, and the bias
        // shrinks by quake_down_speed per step until it reaches 0; with big_exp_s's 0.4 and 0.006
        // the shake lasts about 67 steps.
        if (quake_bias > 0)
        {
            cam_pos = real_camera.transform.localPosition;
            cam_pos.x = cam_pos.x - quake_bias;
            real_camera.transform.localPosition = cam_pos;
            cam_pos = real_camera.transform.localPosition;
            cam_pos.x = cam_pos.x + quake_bias * 2 * UnityEngine.Random.value;
            real_camera.transform.localPosition = cam_pos;
            cam_pos = real_camera.transform.localPosition;
            cam_pos.z = cam_pos.z - quake_bias;
            real_camera.transform.localPosition = cam_pos;
            cam_pos = real_camera.transform.localPosition;
            cam_pos.z = cam_pos.z + quake_bias * 2 * UnityEngine.Random.value;
            real_camera.transform.localPosition = cam_pos;
            cam_pos = real_camera.transform.localPosition;
            cam_pos.y = cam_pos.y - quake_bias;
            real_camera.transform.localPosition = cam_pos;
            cam_pos = real_camera.transform.localPosition;
            cam_pos.y = cam_pos.y + quake_bias * 2 * UnityEngine.Random.value;
            real_camera.transform.localPosition = cam_pos;
            quake_bias = quake_bias - quake_down_speed;
            if (quake_bias < 0)
                quake_bias = 0;
        }
        // Every step, local x and y move 1/cam_to_start_speed of the way to 0, and z moves the
        // same fraction toward start_z; with 70 the offset shrinks by about 1.4% per step.
        cam_pos = real_camera.transform.localPosition;
        cam_pos.x = cam_pos.x - (cam_pos.x) / cam_to_start_speed;
        real_camera.transform.localPosition = cam_pos;
        cam_pos = real_camera.transform.localPosition;
        cam_pos.y = cam_pos.y - (cam_pos.y) / cam_to_start_speed;
        real_camera.transform.localPosition = cam_pos;
        cam_pos = real_camera.transform.localPosition;
        cam_pos.z = cam_pos.z - ((cam_pos.z) - (start_z)) / cam_to_start_speed;
        real_camera.transform.localPosition = cam_pos;
        // one_finish makes this block run only once, on the first step after the player has
        // finished.
        if (this.player_car_s.was_finish == 1 && one_finish == 0)
        {
            one_finish = 1;
            my_finish_gui = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(finish_gui, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
            this.player_car_s.SendMessage("finish_now");
            UnityEngine.GameObject.Find("gui").SetActive(false);
            // Finds the player's name in finish and sends the 1-based place, the floored time,
            // prizes at that place and the player's bonus to the finish GUI.
            for (i = 0; i < 6; i++)
            {
                UnityEngine.Debug.Log(finish[i]);
                if (finish[i] == this.player_car_s.driver_name)
                {
                    my_finish_gui.SendMessage("set_place", i + 1);
                    my_time = new UnityEngine.Vector3(UnityEngine.Mathf.Floor(my_time.x), UnityEngine.Mathf.Floor(my_time.y), UnityEngine.Mathf.Floor(my_time.z));
                    my_finish_gui.SendMessage("set_time", my_time);
                    my_finish_gui.SendMessage("set_prize", prizes[i]);
                    my_finish_gui.SendMessage("set_bonus", this.player_car_s.bonus);
                }
            }
        }
        // mil gains 0.8 per step and rolls into sec at 60, so one second of race time takes about
        // 75 steps; minutes are capped at 99.
        if (this.player_car_s.start_race == 1 && this.player_car_s.was_finish == 0)
        {
            mil = mil + 0.8f;
            if (mil >= 60)
            {
                sec = sec + 1;
                mil = 0;
            }
            if (sec >= 60)
            {
                sec = 0;
                min = min + 1;
            }
            if (min > 99)
                min = 99;
            my_time = new UnityEngine.Vector3(min, sec, mil);
        }
        // Advances both cooldowns, which cam_quake and cam_quake_force read.
        if (quake_rel < 100)
            quake_rel = quake_rel + 1;
        if (was_force > 0)
            was_force = was_force - 1;
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
    }

    /// <summary>
    /// A normal shake is accepted only when more than 5 steps have passed since the last one and no
    /// forced-shake lock is active; values holds the bias, the decay per step and the return
    /// divisor.
    /// </summary>
    public virtual void cam_quake(UnityEngine.Vector3 values)
    {
        if (quake_rel > 5 && was_force == 0)
        {
            quake_rel = 0;
            quake_bias = values.x;
            quake_down_speed = values.y;
            cam_to_start_speed = values.z;
        }
    }

    /// <summary>
    /// A forced shake needs more than 50 quiet steps and ignores was_force; once taken, it blocks
    /// normal shakes for 50 steps.
    /// </summary>
    public virtual void cam_quake_force(UnityEngine.Vector3 values)
    {
        if (quake_rel > 50)
        {
            was_force = 50;
            quake_rel = 0;
            quake_bias = values.x;
            quake_down_speed = values.y;
            cam_to_start_speed = values.z;
        }
    }

    public virtual void Main()
    {
    }
}
