using System;

[System.Serializable()]
public class controller_s : UnityEngine.MonoBehaviour
{
    public int need_laps;
    private enemy_s car1_s;
    private enemy_s car2_s;
    private enemy_s car3_s;
    private enemy_s car4_s;
    private enemy_s car5_s;
    private player_car_s player_car_s;
    private int total_points;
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
    private float cam_to_start_speed = 1;
    private float quake_down_speed;
    private int one_finish;
    private UnityEngine.GameObject my_finish_gui;
    public UnityEngine.GameObject finish_gui;
    public UnityEngine.Vector3 my_time;
    private float min;
    private float sec;
    private float mil;
    public int[] prizes = new int[6];
    private int quake_rel;
    private int was_force;

    public virtual void Start()
    {
        all_enemy = UnityEngine.GameObject.FindGameObjectsWithTag("tag_enemy");
        for (i = 0; i < all_enemy.Length; i++)
            this.enemy_s[i] = ((enemy_s)(this.all_enemy[i].GetComponent("enemy_s")));
        total_enemy = UnityEngine.GameObject.FindGameObjectsWithTag("tag_enemy").Length;
        this.player_car_s = ((player_car_s)(UnityEngine.GameObject.Find("player_car").GetComponent("player_car_s")));
        total_points = UnityEngine.GameObject.FindGameObjectsWithTag("tag_control_point").Length;
        for (i = 0; i < total_enemy + 1; i++)
            finish[i] = string.Empty;
        real_camera = ((UnityEngine.Camera)UnityEngine.GameObject.Find("real_camera").GetComponent(typeof(UnityEngine.Camera)));
        start_z = real_camera.transform.localPosition.z;
        UnityEngine.GameObject.Find("gui").SendMessage("set_max_lap", need_laps);
    }

    public virtual void FixedUpdate()
    {
        for (i2 = 0; i2 < total_enemy + 1; i2++)
            if (finish[i2] == string.Empty)
            {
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
        cam_pos = real_camera.transform.localPosition;
        cam_pos.x = cam_pos.x - (cam_pos.x) / cam_to_start_speed;
        real_camera.transform.localPosition = cam_pos;
        cam_pos = real_camera.transform.localPosition;
        cam_pos.y = cam_pos.y - (cam_pos.y) / cam_to_start_speed;
        real_camera.transform.localPosition = cam_pos;
        cam_pos = real_camera.transform.localPosition;
        cam_pos.z = cam_pos.z - ((cam_pos.z) - (start_z)) / cam_to_start_speed;
        real_camera.transform.localPosition = cam_pos;
        if (this.player_car_s.was_finish == 1 && one_finish == 0)
        {
            one_finish = 1;
            my_finish_gui = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(finish_gui, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
            this.player_car_s.SendMessage("finish_now");
            UnityEngine.GameObject.Find("gui").SetActive(false);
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

[System.Serializable()]
public class fps_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle current_font;
    public float updateInterval = 0.5f;
    private float accum;
    private int frames;
    private float timeleft;
    private string fps_text;
    private int step;
    public float fps_verefy;
    private float curr_fps;
    public int verefy_enabled = 1;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        timeleft -= UnityEngine.Time.deltaTime;
        accum = accum + UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
        frames = frames + 1;
        if (timeleft <= 0)
        {
            curr_fps = accum / frames;
            fps_text = "fps:" + curr_fps.ToString("f0");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }

    public virtual void OnGUI()
    {
    }

    public virtual void Main() => UnityEngine.Application.targetFrameRate = 60;
}

[System.Serializable()]
public class obj_creator_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject obj;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown("c"))
            UnityEngine.Object.Instantiate(obj, this.transform.position, this.transform.rotation);
    }

    public virtual void Main()
    {
    }
}

[System.Serializable()]
public class particle_resizer_s : UnityEngine.MonoBehaviour
{
    public float size = 1;
    private UnityEngine.Component[] all_obj;
    private int i;
    private UnityEngine.ParticleEmitter my_emitter;
    private UnityEngine.ParticleAnimator my_animator;
    public float destroy_time;
    private int step;

    public virtual void Start()
    {
        all_obj = this.gameObject.GetComponentsInChildren(typeof(UnityEngine.Transform));
        for (i = 0; i < all_obj.Length; i++)
            if (all_obj[i].gameObject != this.gameObject && all_obj[i].name != "not_particle" && all_obj[i].name != "not_particle2")
                {
                    my_emitter = ((UnityEngine.ParticleEmitter)(((UnityEngine.Transform)(all_obj[i])).GetComponent<UnityEngine.ParticleEmitter>()));
                    my_emitter.maxSize = my_emitter.maxSize * size;
                    my_emitter.minSize = my_emitter.minSize * size;
                    UnityEngine.Vector3 velocity;
                    velocity = my_emitter.rndVelocity;
                    velocity.x = velocity.x * size;
                    my_emitter.rndVelocity = velocity;
                    velocity = my_emitter.rndVelocity;
                    velocity.y = velocity.y * size;
                    my_emitter.rndVelocity = velocity;
                    velocity = my_emitter.rndVelocity;
                    velocity.z = velocity.z * size;
                    my_emitter.rndVelocity = velocity;
                    velocity = my_emitter.localVelocity;
                    velocity.x = velocity.x * size;
                    my_emitter.localVelocity = velocity;
                    velocity = my_emitter.localVelocity;
                    velocity.y = velocity.y * size;
                    my_emitter.localVelocity = velocity;
                    velocity = my_emitter.localVelocity;
                    velocity.z = velocity.z * size;
                    my_emitter.localVelocity = velocity;
                }
    }

    public virtual void FixedUpdate()
    {
        step = step + 1;
        if (step == destroy_time)
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}

[System.Serializable()]
public class variables_s : UnityEngine.MonoBehaviour
{
    private int i;
    private int i2;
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
        curr_res = UnityEngine.Mathf.Ceil(curr_res * 9);
        if (UnityEngine.PlayerPrefs.GetFloat("screen_mode") == 1)
            UnityEngine.Screen.SetResolution(((int)(UnityEngine.Mathf.Ceil(scr_text[(int)curr_res].x))), ((int)(UnityEngine.Mathf.Ceil(scr_text[(int)curr_res].y))), true);
        else
            UnityEngine.Screen.SetResolution(960, 540, false);
    }

    public virtual void Update()
    {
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

[System.Serializable()]
public class big_exp_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject burned_piece;
    private int i;
    public UnityEngine.GameObject ball1;
    private UnityEngine.Renderer ball1_rend;
    public UnityEngine.GameObject ball2;
    private UnityEngine.Renderer ball2_rend;
    private float scale;
    private float alpha = 1;
    private UnityEngine.GameObject my_camera;

    public virtual void Start()
    {
        for (i = 0; i < 10; i++)
            UnityEngine.Object.Instantiate(burned_piece, this.transform.position, UnityEngine.Quaternion.Euler(UnityEngine.Random.value * 360, UnityEngine.Random.value * 360, UnityEngine.Random.value * 360));
        ball1_rend = ((UnityEngine.Renderer)(ball1.GetComponent(typeof(UnityEngine.Renderer))));
        ball2_rend = ((UnityEngine.Renderer)(ball2.GetComponent(typeof(UnityEngine.Renderer))));
        my_camera = UnityEngine.GameObject.Find("camera");
        if (UnityEngine.Vector3.Distance(this.transform.position, my_camera.transform.position) < 300)
            UnityEngine.GameObject.Find("controller").SendMessage("cam_quake", new UnityEngine.Vector3(0.4f, 0.006f, 70));
    }

    public virtual void FixedUpdate()
    {
        if (ball1 != null && ball2 != null)
        {
            scale = scale + 0.06f;
            ball1.transform.localScale = ball1.transform.localScale + new UnityEngine.Vector3(scale, scale, scale);
            ball1.transform.Rotate(13, 13, 13);
            if (scale > 0.3f)
            {
                ball1_rend.material.SetColor("_Color", new UnityEngine.Color(1, 1, 1, alpha * 5));
                ball2_rend.material.SetColor("_TintColor", new UnityEngine.Color(1, 1, 1, alpha));
                alpha = alpha - 0.05f;
                if (alpha <= 0)
                {
                    UnityEngine.Object.Destroy(ball1.gameObject);
                    UnityEngine.Object.Destroy(ball2.gameObject);
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}

[System.Serializable()]
public class burned_piece2_s : UnityEngine.MonoBehaviour
{
    private int step;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        step = step + 1;
        if (step == 300)
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}

[System.Serializable()]
public class burned_piece_s : UnityEngine.MonoBehaviour
{
    private float up;
    private float grave;
    private float angle;
    private float sp;
    private float step = 10;
    private int del_step;
    private float scale;
    public UnityEngine.GameObject burned_piece2;
    public UnityEngine.GameObject part;

    public virtual void Start()
    {
        up = 0.2f + UnityEngine.Random.value * 0.5f;
        angle = UnityEngine.Random.value * 360;
        sp = 0.2f + UnityEngine.Random.value * 0.07f;
        scale = 0.3f + UnityEngine.Random.value * 0.7f;
        this.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
    }

    public virtual void FixedUpdate()
    {
        del_step = del_step + 1;
        grave = grave + 0.013f;
        step = step - 0.02f;
        UnityEngine.Vector3 piece_pos;
        piece_pos = this.transform.position;
        piece_pos.y = piece_pos.y - grave;
        this.transform.position = piece_pos;
        piece_pos = this.transform.position;
        piece_pos.y = piece_pos.y + up;
        this.transform.position = piece_pos;
        if (this.transform.position.y < 0)
        {
            part.transform.parent = null;
            UnityEngine.Object.Destroy(part, 0.5f);
            UnityEngine.Object.Destroy(this.gameObject);
            UnityEngine.Object.Instantiate(burned_piece2, this.transform.position, this.transform.rotation);
        }
        else
        {
            piece_pos = this.transform.position;
            piece_pos.x = piece_pos.x + UnityEngine.Mathf.Cos(angle) * sp;
            this.transform.position = piece_pos;
            piece_pos = this.transform.position;
            piece_pos.z = piece_pos.z + UnityEngine.Mathf.Sin(angle) * sp;
            this.transform.position = piece_pos;
            if (step > 0)
                this.transform.Rotate(step, step, step);
        }
    }

    public virtual void Main()
    {
    }
}

[System.Serializable()]
public class camera_trigger_s : UnityEngine.MonoBehaviour
{
    private player_car_s player_car_s;
    private int in_coll;
    private UnityEngine.RaycastHit ray_down;

    public virtual void Start() => this.player_car_s = ((player_car_s)(UnityEngine.GameObject.Find("player_car").GetComponent("player_car_s")));

    public virtual void FixedUpdate()
    {
        ray_down = this.my_ray(this.transform.position, new UnityEngine.Vector3(0, - 1, 0), UnityEngine.Mathf.Abs(this.transform.position.y - ((UnityEngine.Component)this.player_car_s).transform.position.y));
        if (ray_down.collider != null)
        {
            if (this.player_car_s.cam_up < 2)
                this.player_car_s.cam_up = this.player_car_s.cam_up + 0.1f;
        }
        else
        {
            if (this.player_car_s.cam_up > 0)
                this.player_car_s.cam_up = this.player_car_s.cam_up - 0.1f;
        }
        in_coll = 0;
    }

    public virtual void OnTriggerStay() => in_coll = 1;

    public virtual UnityEngine.RaycastHit my_ray(UnityEngine.Vector3 start_pos, UnityEngine.Vector3 dir, float dist)
    {
        UnityEngine.RaycastHit var_hit = default(UnityEngine.RaycastHit);
        UnityEngine.Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * dist, UnityEngine.Color.white);
        UnityEngine.Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * 0.1f, UnityEngine.Color.blue);
        UnityEngine.Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out var_hit, dist);
        return var_hit;
    }

    public virtual void Main()
    {
    }
}

[System.Serializable()]
public class player_car_end_s : UnityEngine.MonoBehaviour
{
    public int car_mesh_number;
    public UnityEngine.GameObject[] meshes = new UnityEngine.GameObject[5];
    private int i;
    private int step;

    public virtual void Start()
    {
        for (i = 0; i < meshes.Length; i++)
            if (i != car_mesh_number)
                UnityEngine.Object.Destroy(meshes[i]);
    }

    public virtual void FixedUpdate()
    {
        step = step + 1;
        if (step == 200)
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
