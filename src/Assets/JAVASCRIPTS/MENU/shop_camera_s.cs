/*
 * Runs the car shop screen. Left/right or A/D step a selection index through five car meshes, and
 * the camera eases along x toward the selected car. Enter buys that car by comparing the index
 * with the owned car index and the money kept in PlayerPrefs. Each purchase or refusal spawns a
 * message object, and while any object tagged tag_message exists, escape, Enter and navigation are
 * all ignored. The selection is pushed every frame to the four stat-bar components, and OnGUI
 * draws the localized name, the class and price text, and a blinking buy hint.
 */
using Boo.Lang.Runtime;
using System;
using System.IO;
using System.Diagnostics;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class shop_camera_s : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Loop counter kept as a field; convert_to_money resets it to 0 before each of its two loops.
    /// </summary>
    private int i;
    /// <summary>
    /// Start fills this from the scene objects car_mesh1 to car_mesh5, so slot 0 holds car_mesh1;
    /// Update reads the selected car's x position from it.
    /// </summary>
    private GameObject[] cars;
    /// <summary>
    /// Selected car index; the arrow handling keeps it between 0 and 4, matching the five slots of
    /// cars, car_name and car_info.
    /// </summary>
    private int curr_car;
    private shop_defense_s scaler_defense_s;
    private shop_friction_s scaler_friction_s;
    private shop_speed_s scaler_speed_s;
    private shop_hydraulics_s scaler_hydraulics_s;
    public GUIStyle font;
    public GUIStyle font_shadow;
    public GUIStyle font2;
    public GUIStyle font_shadow2;
    private string[] car_name;
    private float font_size;
    private string[] car_info;
    /// <summary>
    /// Fixed-step counter for the hint's blink; FixedUpdate runs it from 1 up to 40 and then back
    /// to 0.
    /// </summary>
    private int alpha_rel;
    private float alpha;
    public GameObject message;
    /// <summary>
    /// Holds whatever string message_result last received.
    /// </summary>
    private string m_result;
    private GameObject my_message;
    private money_back_s money_s;
    /// <summary>
    /// Price per car index, assigned in the inspector; Start and Update index it from 0 to 4, so it
    /// needs at least five entries.
    /// </summary>
    public int[] car_prices;
    public GameObject sound_cam_move;
    private GameObject my_sound_cam_move;
    /// <summary>
    /// PlayerPrefs sound_value divided by 100 and applied as the volume of each spawned sound
    /// object; for example, 75 gives 0.75.
    /// </summary>
    private float sound_value;
    public GameObject sound_car_buy;
    private GameObject my_sound_car_buy;
    /// <summary>
    /// Parent directory of the data folder, worked out in Start and used by OnApplicationQuit.
    /// </summary>
    private string path;
    private string language;
    public shop_camera_s()
    {
        this.cars = new GameObject[5];
        this.car_name = new string[5];
        this.car_info = new string[5];
    }

    public virtual void Start()
    {
        // Any value other than "eng" selects the Russian texts everywhere in this class.
        this.language = PlayerPrefs.GetString("language");
        int index = 0;
        // Walks back from the end of dataPath one character at a time, setting path to everything
        // before the current character, and stops on a slash; "C:/Game/Game_Data" leaves path as
        // "C:/Game".
        while (index < Application.dataPath.Length)
        {
            this.path = Application.dataPath.Substring(0, Application.dataPath.Length - index - 1);
            if (Application.dataPath.Substring(Application.dataPath.Length - index - 1, 1) == "/")
                break;
            ++index;
        }
        this.sound_value = PlayerPrefs.GetFloat("sound_value") / 100f;
        int car_index = 0;
        while (car_index < 5)
        {
            // Object names are car_mesh followed by the index plus one, so slot 0 finds car_mesh1.
            this.cars[car_index] = GameObject.Find(RuntimeServices.op_Addition("car_mesh", (car_index + 1).ToString()));
            ++car_index;
        }
        // Each stat bar lives on its own named object; Update writes the selected index into all
        // four every frame.
        this.scaler_defense_s =
            UnityEngine.GameObject.Find("scaler_defense").GetComponent("shop_defense_s") as shop_defense_s;
        this.scaler_speed_s =
            UnityEngine.GameObject.Find("scaler_speed").GetComponent("shop_speed_s") as shop_speed_s;
        this.scaler_friction_s =
            UnityEngine.GameObject.Find("scaler_friction").GetComponent("shop_friction_s") as
                shop_friction_s;
        this.scaler_hydraulics_s =
            UnityEngine.GameObject.Find("scaler_hydraulics").GetComponent("shop_hydraulics_s") as
                shop_hydraulics_s;
        if (this.language == "eng")
        {
            this.car_name[0] = "Barking Dog";
            this.car_name[1] = "Road Judge";
            this.car_name[2] = "Acid Bandit";
            this.car_name[3] = "Inferno";
            this.car_name[4] = "Quasar";
            // The price text is built from car_prices here, so prices must be set before Start
            // runs; convert_to_money turns 1500 into "$1,500".
            this.car_info[0] = RuntimeServices.op_Addition("CLASS: F\nWEAPON: FIRE GUN\nPRICE: ",
                this.convert_to_money(this.car_prices[0]));
            this.car_info[1] = RuntimeServices.op_Addition("CLASS: D\nWEAPON: PLASME THROWER\nPRICE: ",
                this.convert_to_money(this.car_prices[1]));
            this.car_info[2] = RuntimeServices.op_Addition("CLASS: C\nWEAPON: LASER\nPRICE: ",
                this.convert_to_money(this.car_prices[2]));
            this.car_info[3] = RuntimeServices.op_Addition("CLASS: B\nWEAPON: MESSILE LAUNCHER\nPRICE: ",
                this.convert_to_money(this.car_prices[3]));
            this.car_info[4] = RuntimeServices.op_Addition("CLASS: A\nWEAPON: PROTONIC SHOCKER\nPRICE: ",
                this.convert_to_money(this.car_prices[4]));
        }
        else
        {
            this.car_name[0] = "Лающий Пёс";
            this.car_name[1] = "Судья Дорог";
            this.car_name[2] = "Кислотный Воин";
            this.car_name[3] = "Инферно";
            this.car_name[4] = "Квазар";
            this.car_info[0] = RuntimeServices.op_Addition(
                "КЛАСС: F\nОРУЖИЕ: БОМБОЧКИ\nЦЕНА: ", this.convert_to_money(this.car_prices[0]));
            this.car_info[1] = RuntimeServices.op_Addition(
                "КЛАСС: D\nОРУЖИЕ: ПЛАЗМЕННАЯ ПУШКА\nЦЕНА: ", this.convert_to_money(this.car_prices[1]));
            this.car_info[2] = RuntimeServices.op_Addition(
                "КЛАСС: C\nОРУЖИЕ: ЛАЗЕРНАЯ ПУШКА\nЦЕНА: ", this.convert_to_money(this.car_prices[2]));
            this.car_info[3] = RuntimeServices.op_Addition(
                "КЛАСС: B\nОРУЖИЕ: РАКЕТНАЯ УСТАНОВКА\nЦЕНА: ", this.convert_to_money(this.car_prices[3]));
            this.car_info[4] = RuntimeServices.op_Addition(
                "КЛАСС: A\nОРУЖИЕ: ПРОТОНОВЫЙ ШОКЕР\nЦЕНА: ", this.convert_to_money(this.car_prices[4]));
        }

        // OnGUI scales text by Screen.height / 1000, so on a 720-pixel-high screen text draws at
        // 0.72 of its authored size.
        this.font_size = 1000f;
        // money_s.money is the balance that the purchase branches in Update check and reduce.
        this.money_s = UnityEngine.GameObject.Find("money_back").GetComponent("money_back_s") as money_back_s;
    }

    /// <summary>
    /// Makes the hint blink. Alpha rises 0.05 per step while alpha_rel is 1 to 19 and peaks at 0.95
    /// on step 19, then falls 0.05 per step. By step 40 it has reached -0.10, and both values reset
    /// to 0, giving a 40-step cycle.
    /// </summary>
    public virtual void FixedUpdate()
    {
        ++this.alpha_rel;
        if (this.alpha_rel < 20)
            this.alpha += 0.05f;
        else
            this.alpha -= 0.05f;
        if (this.alpha_rel != 40)
            return;
        this.alpha = 0.0f;
        this.alpha_rel = 0;
    }

    public virtual void Update()
    {
        // Escape leaves for scene_missions only while no tag_message object exists, so an open
        // message box swallows the key.
        if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0 &&
            Input.GetKeyDown("escape"))
            Application.LoadLevel("scene_missions");
        if (Input.GetKeyDown("return") &&
            GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
        {
            // PlayerPrefs car_number holds the owned car index, and -1 means no car is owned; car
            // 0 can be bought only from that state.
            if (this.curr_car == 0)
            {
                // First purchase: car_number becomes 0, car_prices[0] is deducted from the
                // balance, and the new balance is saved.
                if (PlayerPrefs.GetInt("car_number") == -1)
                {
                    this.my_message =
                        (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                            this.message, Vector3.zero,
                            Quaternion.Euler(0.0f, 0.0f, 0.0f));
                    if (this.language == "eng")
                        this.my_message.SendMessage("set_text",
                            "Congratulation!\nYou purchased your first car.\nNow you can start the race!");
                    else
                        this.my_message.SendMessage("set_text",
                            "Поздравляем!\nВы купили свою первую тачку!\nТеперь вы можете начать гонку!");
                    // Every message spawned in this class gets the same sequence: set_text, then
                    // button_mode 1, then get_host with this shop object.
                    this.my_message.SendMessage("button_mode", 1);
                    this.my_message.SendMessage("get_host", this.gameObject);
                    PlayerPrefs.SetInt("car_number", 0);
                    this.money_s.money = this.money_s.money - this.car_prices[0];
                    // The balance is a float on money_s but is saved to PlayerPrefs truncated to
                    // an int.
                    PlayerPrefs.SetInt("money", (int)this.money_s.money);
                    this.my_sound_car_buy =
                        (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                            this.sound_car_buy, Vector3.zero,
                            Quaternion.identity);
                    ((UnityEngine.AudioSource)this.my_sound_car_buy.GetComponent(typeof(AudioSource))).
                        volume = this.sound_value;
                    // A newly bought car starts with the upgrade levels written by
                    // reset_car_upgrades.
                    this.reset_car_upgrades();
                }
                else if (PlayerPrefs.GetInt("car_number") == 0)
                {
                    // Choosing car 0 while it is the owned car only shows the already-owned
                    // message.
                    this.my_message =
                        (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                            this.message, Vector3.zero,
                            Quaternion.Euler(0.0f, 0.0f, 0.0f));
                    if (this.language == "eng")
                        this.my_message.SendMessage("set_text",
                            "You don\x2019t need a second car!");
                    else
                        this.my_message.SendMessage("set_text",
                            "Эта тачка у вас уже есть!");
                    this.my_message.SendMessage("button_mode", 1);
                    this.my_message.SendMessage("get_host", this.gameObject);
                }
                else
                {
                    // Any car_number above 0 means a higher car is owned, so car 0 is refused.
                    this.my_message =
                        (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                            this.message, Vector3.zero,
                            Quaternion.Euler(0.0f, 0.0f, 0.0f));
                    if (this.language == "eng")
                        this.my_message.SendMessage("set_text",
                            "You don\x2019t need this piece of garbage.");
                    else
                        this.my_message.SendMessage("set_text",
                            "Вам не нужен этот кусок мусора!\nВаша тачка намного лучше!");
                    this.my_message.SendMessage("button_mode", 1);
                    this.my_message.SendMessage("get_host", this.gameObject);
                }
            }
            // curr_car does not change between the two checks, so at most one of the car-0 and
            // higher-car branches runs per Enter press.
            if (this.curr_car > 0)
            {
                // Only a car above the owned index can be bought. Owning car 2 with a balance of
                // 5000, buying car 3 at 4000 saves car_number 3 and money 1000; a balance of 3000
                // gives the not-enough-money message instead.
                if (PlayerPrefs.GetInt("car_number") < this.curr_car)
                {
                    // A balance exactly equal to the price is enough to buy.
                    if (!(this.money_s.money < this.car_prices[this.curr_car]))
                    {
                        this.my_message = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                            this.message, Vector3.zero,
                            Quaternion.Euler(0.0f, 0.0f, 0.0f));
                        if (this.language == "eng")
                            this.my_message.SendMessage("set_text",
                                "Congratulation!\nYou purchased this car!");
                        else
                            this.my_message.SendMessage("set_text", "Поздравляем!\nВы купили новую тачку!");
                        this.my_message.SendMessage("button_mode", 1);
                        this.my_message.SendMessage("get_host", this.gameObject);
                        PlayerPrefs.SetInt("car_number", this.curr_car);
                        this.money_s.money = this.money_s.money - this.car_prices[this.curr_car];
                        PlayerPrefs.SetInt("money", (int)this.money_s.money);
                        this.my_sound_car_buy =
                            (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.sound_car_buy, Vector3.zero,
                                Quaternion.identity);
                        ((UnityEngine.AudioSource)this.my_sound_car_buy.GetComponent(typeof(AudioSource))).volume = this.sound_value;
                        this.reset_car_upgrades();
                    }
                    else
                    {
                        this.my_message = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.message, Vector3.zero,
                            Quaternion.Euler(0.0f, 0.0f, 0.0f));
                        if (this.language == "eng")
                            this.my_message.SendMessage("set_text", "Not enough money!");
                        else
                            this.my_message.SendMessage("set_text", "Денег слишком мало!");
                        this.my_message.SendMessage("button_mode", 1);
                        this.my_message.SendMessage("get_host", this.gameObject);
                    }
                }
                else if (PlayerPrefs.GetInt("car_number") == this.curr_car)
                {
                    // Selecting the car already owned only shows a message.
                    this.my_message =
                        (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.message,
                            Vector3.zero, Quaternion.Euler(0.0f, 0.0f, 0.0f));
                    if (this.language == "eng")
                        this.my_message.SendMessage("set_text",
                            "You don\x2019t need a second car!");
                    else
                        this.my_message.SendMessage("set_text", "Эта тачка у вас уже есть!");
                    this.my_message.SendMessage("button_mode", 1);
                    this.my_message.SendMessage("get_host", this.gameObject);
                }
                else
                {
                    // Selecting a car below the owned index is refused with a message.
                    this.my_message = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.message,
                        Vector3.zero, Quaternion.Euler(0.0f, 0.0f, 0.0f));
                    if (this.language == "eng")
                        this.my_message.SendMessage("set_text",
                            "You don\x2019t need this piece of garbage.");
                    else
                        this.my_message.SendMessage("set_text",
                            "Вам не нужен этот кусок мусора!\nВаша тачка намного лучше!");
                    this.my_message.SendMessage("button_mode", 1);
                    this.my_message.SendMessage("get_host", this.gameObject);
                }
            }
        }

        // Each key press moves the selection one step, clamped to 0 to 4; the selection is frozen
        // while a message box is open.
        if (GameObject.FindGameObjectsWithTag("tag_message").Length == 0)
        {
            if ((Input.GetKeyDown("left") || Input.GetKeyDown("a")) && this.curr_car > 0)
            {
                --this.curr_car;
                // Each accepted move spawns a new sound object at the saved volume.
                this.my_sound_cam_move =
                    (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.sound_cam_move,
                        Vector3.zero, Quaternion.identity);
                ((UnityEngine.AudioSource)this.my_sound_cam_move.GetComponent(typeof(AudioSource))).volume =
                    this.sound_value;
            }

            if ((Input.GetKeyDown("right") || Input.GetKeyDown("d")) && this.curr_car < 4)
            {
                ++this.curr_car;
                this.my_sound_cam_move =
                    (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.sound_cam_move,
                        Vector3.zero, Quaternion.identity);
                ((UnityEngine.AudioSource)this.my_sound_cam_move.GetComponent(typeof(AudioSource))).volume =
                    this.sound_value;
            }
        }

        // Moves the camera 1/25 of the remaining x distance to the selected car each frame, so it
        // eases in without overshooting; from x 0 toward a car at 50, it goes to 2 and then to
        // 3.92.
        float cam_x = this.transform.position.x -
                     (this.transform.position.x -
                      this.cars[this.curr_car].transform.position.x) / 25f;
        Vector3 position = this.transform.position;
        position.x = cam_x;
        this.transform.position = position;
        // The four stat bars compute their fill from this index.
        this.scaler_defense_s.car_mesh_number = this.curr_car;
        this.scaler_friction_s.car_mesh_number = this.curr_car;
        this.scaler_speed_s.car_mesh_number = this.curr_car;
        this.scaler_hydraulics_s.car_mesh_number = this.curr_car;
    }

    public virtual void OnGUI()
    {
        // Name and info are drawn fully opaque; only the hint further down uses alpha.
        GUI.color = new Color(1f, 1f, 1f, 1f);
        // ScaleAroundPivot multiplies into GUI.matrix, so the matrix is reset to identity before
        // each later block. Here the pivot is the horizontal centre near the top of the screen.
        GUIUtility.ScaleAroundPivot(
            new Vector2(Screen.height / this.font_size, Screen.height / this.font_size),
            new Vector2((float)(Screen.width / 2), Screen.height * 0.025f));
        // Each label is drawn twice: first the shadow, shifted 3 pixels right and down, then the
        // main text on top of it.
        GUI.Label(
            new Rect(3f, 3f + Screen.height * 0.05f, Screen.width, Screen.height),
            this.car_name[this.curr_car], this.font_shadow);
        GUI.Label(new Rect(0.0f, Screen.height * 0.05f, Screen.width, Screen.height),
            this.car_name[this.curr_car], this.font);
        GUI.matrix = Matrix4x4.identity;
        GUIUtility.ScaleAroundPivot(
            new Vector2(Screen.height / this.font_size, Screen.height / this.font_size),
            new Vector2((float)(Screen.width / 2), Screen.height * 0.75f));
        GUI.Label(new Rect(3f, 3f + Screen.height * 0.75f, Screen.width, Screen.height),
            this.car_info[this.curr_car], this.font_shadow2);
        GUI.Label(new Rect(0.0f, Screen.height * 0.75f, Screen.width, Screen.height),
            this.car_info[this.curr_car], this.font2);
        GUI.color = new Color(1f, 1f, 1f, this.alpha);
        GUI.matrix = Matrix4x4.identity;
        // The hint is drawn at 1/1.6 the scale of the other text, pivoting at 95% of the screen
        // height.
        GUIUtility.ScaleAroundPivot(
            new Vector2(Screen.height / this.font_size / 1.6f,
                Screen.height / this.font_size / 1.6f),
            new Vector2((float)(Screen.width / 2), Screen.height * 0.95f));
        if (this.language == "eng")
        {
            GUI.Label(
                new Rect(3f, 3f + Screen.height * 0.95f, Screen.width, Screen.height),
                "press ENTER to buy", this.font_shadow2);
            GUI.Label(
                new Rect(0.0f, Screen.height * 0.95f, Screen.width, Screen.height),
                "press ENTER to buy", this.font2);
        }
        else
        {
            GUI.Label(
                new Rect(3f, 3f + Screen.height * 0.95f, Screen.width, Screen.height),
                "нажмите ENTER для покупки", this.font_shadow2);
            GUI.Label(
                new Rect(0.0f, Screen.height * 0.95f, Screen.width, Screen.height),
                "нажмите ENTER для покупки", this.font2);
        }
    }

    public virtual void message_result(string value) => this.m_result = value;

    /// <summary>
    /// Called after every purchase: armor, hydraulics, tire and engine are set to 0, while weapon
    /// and nitro are set to 3.
    /// </summary>
    public virtual void reset_car_upgrades()
    {
        PlayerPrefs.SetInt("lvl_armor", 0);
        PlayerPrefs.SetInt("lvl_hydra", 0);
        PlayerPrefs.SetInt("lvl_tire", 0);
        PlayerPrefs.SetInt("lvl_engine", 0);
        PlayerPrefs.SetInt("lvl_weapon", 3);
        PlayerPrefs.SetInt("lvl_nitro", 3);
    }

    /// <summary>
    /// Formats an amount with a dollar sign and a comma every three digits. It copies the digits
    /// backwards, adding a comma after each third one, then reverses the result: 1234567 becomes
    /// "765,432,1" and then "$1,234,567", while 500 stays "$500".
    /// </summary>
    public virtual string convert_to_money(int value)
    {
        string digits = value.ToString();
        string reversed = string.Empty;
        string result = string.Empty;
        int group_count = 0;
        this.i = 0;
        while (this.i < digits.Length)
        {
            reversed = RuntimeServices.op_Addition(reversed,
                digits.Substring(digits.Length - 1 - this.i, 1));
            ++group_count;
            if (group_count == 3)
            {
                group_count = 0;
                // The last-digit test prevents a leading comma: 123456 builds "654,321" rather
                // than "654,321,".
                if (digits.Length > 3 && digits.Length - 1 != this.i)
                    reversed = RuntimeServices.op_Addition(reversed, ",");
            }

            ++this.i;
        }

        this.i = 0;
        while (this.i < reversed.Length)
        {
            result = RuntimeServices.op_Addition(result,
                reversed.Substring(reversed.Length - 1 - this.i, 1));
            ++this.i;
        }

        return RuntimeServices.op_Addition("$", result);
    }

    /// <summary>
    /// On quit, if a file named play.url exists in the directory computed in Start, it is started
    /// through Process.Start.
    /// </summary>
    public virtual void OnApplicationQuit()
    {
        if (!File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.path, "/"), "play.url")))
            return;
        Process process = new Process();
        process.StartInfo.FileName =
            RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.path, "/"), "play.url");
        process.Start();
    }

    public virtual void Main()
    {
    }
}
