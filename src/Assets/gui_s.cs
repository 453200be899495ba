/*
 * Race HUD logic: runs the start countdown, ranks racers and draws the standings list and lap
 * counter. FixedUpdate counts ticks, spawning a countdown object at 100, 200, 300 and 400 with
 * set_number 1 to 4. At 400 it sends start_race_now to the player and to every tag_enemy object.
 * At 401, if the player's allow_speed_ef is 1, it spawns black_border in fire mode and sends a
 * localized set_fast_text to its own GameObject. Each tick it sorts passed_point values into
 * places, which OnGUI draws one row per racer. add_lap and set_max_lap update the lap text.
 */
using System;
using UnityEngine;

[Serializable]
public class gui_s : MonoBehaviour
{
	private int i;
	private int i2;
	private int i3;
	
	private player_car_s player_car_s;
	private enemy_s car1_s;
	private enemy_s car2_s;
	private enemy_s car3_s;
	private enemy_s car4_s;
	private enemy_s car5_s;
	
	public GUIStyle font;
	
	public GUIStyle font_shadow;
	private float point_count;
	private enemy_s[] enemy_s;
	private float[] passed_points;
	private float[] sorted_points;
	public string[] places;
	
	private int total_enemy;
	private GameObject[] all_enemy;
	
	public Texture2D text_back;
	private float back_x;
	private float back_y;
	private float back_width;
	private float back_height;
	
	private float scale;
	
	private string curr_text;
	
	private float one_pix;
	
	public GameObject countdown;
	private int countdown_rel;
	
	public GameObject black_border;
	
	public int max_lap;
	public int curr_lap;
	
	public GUIStyle lap_font;
	public GUIStyle lap_font_shadow;
	private float lap_x;
	private float lap_y;
	
	private float lap_width;
	private float lap_height;
	
	private controller_s my_controller_s;
	
	private Light my_light;
	private string language;
	
	public gui_s()
	{
		// The arrays are sized for at most five enemies plus the player, who always takes the slot
		// after the last enemy.
		this.enemy_s = new enemy_s[5];
		passed_points = new float[6];
		sorted_points = new float[6];
		places = new string[6];
	}
	
	public virtual void Start()
	{
		language = PlayerPrefs.GetString("language");
		all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
		i = 0;
		// Enemy slots follow the order FindGameObjectsWithTag returns.
		for (; i < all_enemy.Length; i++)
		this.enemy_s[i] = all_enemy[i].GetComponent("enemy_s") as enemy_s;
		this.player_car_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
		
		total_enemy = GameObject.FindGameObjectsWithTag("tag_enemy").Length;
		
		my_controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
		
		// Row size is in unscaled pixels; OnGUI scales the whole panel.
		this.back_height = 35;
		this.back_width = this.back_height * 6.5f;
		
		this.scale = 1000;
	}
	
	public virtual void FixedUpdate()
	{
		//**************************************
		countdown_rel++;
		if (countdown_rel == 100)
		 ((GameObject) UnityEngine.Object.Instantiate(countdown, Vector3.zero, Quaternion.identity)).SendMessage("set_number", 1);
		if (countdown_rel == 200)
		 ((GameObject) UnityEngine.Object.Instantiate(countdown, Vector3.zero, Quaternion.identity)).SendMessage("set_number", 2);
		if (countdown_rel == 300)
		 ((GameObject) UnityEngine.Object.Instantiate(countdown, Vector3.zero, Quaternion.identity)).SendMessage("set_number", 3);
		
		if (countdown_rel == 400)
		{
			((GameObject) UnityEngine.Object.Instantiate(countdown, Vector3.zero, Quaternion.identity)).SendMessage("set_number", 4);
			this.player_car_s.SendMessage("start_race_now");
			//*************
			GameObject[] all_cars = null;
			all_cars = GameObject.FindGameObjectsWithTag("tag_enemy");
			i = 0;
			for (; i < all_cars.Length; i++)
			all_cars[i].SendMessage("start_race_now");
		}
		if (countdown_rel == 401)
		{
			if (this.player_car_s.allow_speed_ef == 1)
			{
				((GameObject) UnityEngine.Object.Instantiate(black_border, Vector3.zero, Quaternion.identity)).SendMessage("set_fire");
				
				if (language == "eng")
				 gameObject.SendMessage("set_fast_text", "PERFECT START!");
				else
				 gameObject.SendMessage("set_fast_text", "СУПЕР СТАРТ!");
			}
		}
		//**********************************
		one_pix = Screen.height * 0.02f;
		this.back_x = (Screen.width - this.back_width) - one_pix;
		this.back_y = one_pix;
		
		scale = Screen.height * 0.0012f;
		
		//******************************
		//ranking
		i = 0;
		while (i < total_enemy)
		{
			passed_points[i] = this.enemy_s[i].passed_point;
		++i; }
		// The player goes in the last slot, at index total_enemy, which is how the name lookup
		// below tells the player apart.
		passed_points[total_enemy] = this.player_car_s.passed_point;
		point_count = 0;
		i2 = 0;
		// Selection sort: each pass finds the highest remaining value and records its name, then
		// marks that entry -1. For example, points [5, 9, 7] for two enemies plus the player give
		// enemy 1, then the player, then enemy 0.
		while (i2 < total_enemy + 1)
		{
			// Starting at -1 lets racers with 0 points be picked; because the test is strictly
			// greater, a tie goes to the lower index.
			point_count = -1;
			i = 0;
			while (i < total_enemy + 1)
			{
				if (passed_points[i] > point_count)
				{
					point_count = passed_points[i];
					sorted_points[i2] = passed_points[i];
					
					if (i == total_enemy)
					 places[i2] = this.player_car_s.driver_name;
					else
					 places[i2] = this.enemy_s[i].driver_name;
				}
			++i; }
			
			i = 0;
			
			while (i < total_enemy + 1)
			{
				if (passed_points[i] == point_count)
				{
					// Only the first matching entry is cleared, so tied racers are each listed
					// once.
					passed_points[i] = -1;
					break;
				}
			++i; }
			
			i2++;
		}
		
		lap_x = this.back_x;
		// The lap text starts just below the last standings row.
		lap_y = this.back_y + (total_enemy + 1) * this.back_height;
		lap_width = this.back_width;
		lap_height = this.back_width * 10;
		//*************************************
		scale = Screen.height * 0.0017f;
	}
	
	public virtual void OnGUI()
	{
		// The pivot is the top-right corner inset by the margin, so scaling grows the panel
		// leftward and downward.
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(Screen.width - one_pix, one_pix));
		
		// The loop body draws each row's background; the iterator then builds the text and draws
		// the shadow 2 px offset before the label, so text lands on top.
		for (i = 0;i < total_enemy + 1;curr_text = "    " + (i + 1) + ": " + places[i],GUI.Label(new Rect(this.back_x + 2, 2 + this.back_y + i * this.back_height, this.back_width, this.back_height), curr_text, this.font_shadow),GUI.Label(new Rect(this.back_x, this.back_y + i * this.back_height, this.back_width, this.back_height), curr_text, this.font),i++)
		
		GUI.DrawTexture(new Rect(this.back_x, (this.back_y + i * this.back_height), this.back_width, this.back_height), this.text_back);
		
		
		// Any language other than "eng" shows the Russian lap caption.
		if (language == "eng")
		{
			GUI.Label(new Rect(lap_x + 3, lap_y + 3, lap_width, lap_height), "LAP: " + curr_lap + "/" + max_lap, lap_font_shadow);
			GUI.Label(new Rect(lap_x, lap_y, lap_width, lap_height), "LAP: " + curr_lap + "/" + max_lap, lap_font);
		}
		else
		{
			GUI.Label(new Rect(lap_x + 3, lap_y + 3, lap_width, lap_height), "круги: " + curr_lap + "/" + max_lap, lap_font_shadow);
			GUI.Label(new Rect(lap_x, lap_y, lap_width, lap_height), "круги: " + curr_lap + "/" + max_lap, lap_font);
		}
	}
	
	public virtual void add_lap()
	{
		curr_lap++;
	}
	
	public virtual void set_max_lap(int value)
	{
		max_lap = value;
	}
	
	public virtual void Main()
	{
	}
}
