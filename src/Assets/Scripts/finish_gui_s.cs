/*
 * Shows an animated end-of-race results panel, then saves the race outcome to PlayerPrefs when the
 * player confirms and leaves the scene. set_prize, set_bonus, set_time and set_place supply the
 * results as counter targets and labels. FixedUpdate advances a tick counter that staggers each
 * animation stage and eases the shared position, scale and alpha fields, and OnGUI only draws from
 * those fields. Update accepts Space once the panel has settled, records best time, score, wins
 * and money, and sets end. That flag switches FixedUpdate into an exit sequence that slides
 * everything up, fades to black and loads the next scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class finish_gui_s : MonoBehaviour
{
	
	/// <summary>
	/// font and font_shadow style the row headers and the continue prompt; font2 and font2_shadow
	/// style the row values.
	/// </summary>
	public GUIStyle font;
	
	public GUIStyle font_shadow;
	
	public GUIStyle font2;
	
	public GUIStyle font2_shadow;
	
	public Texture2D upper_line;
	
	public Texture2D base_line;
	
	public Texture2D eff_line;
	
	/// <summary>
	/// Position and size of the three result rows (prize, bonus, time). Each row is a wide base bar
	/// plus an upper tab half its width and height, sitting just above the bar.
	/// </summary>
	private float base1_x;
	
	private float base1_y;
	
	private float base1_width;
	
	private float base1_height;
	
	private float upper1_x;
	
	private float upper1_y;
	
	private float upper1_width;
	
	private float upper1_height;
	
	private float base2_x;
	
	private float base2_y;
	
	private float base2_width;
	
	private float base2_height;
	
	private float upper2_x;
	
	private float upper2_y;
	
	private float upper2_width;
	
	private float upper2_height;
	
	private float base3_x;
	
	private float base3_y;
	
	private float base3_width;
	
	private float base3_height;
	
	private float upper3_x;
	
	private float upper3_y;
	
	private float upper3_width;
	
	private float upper3_height;
	
	private float one_pix;
	
	/// <summary>
	/// Ticks of FixedUpdate since the panel began animating; the thresholds 50, 100, 150, 170, 200
	/// and 300 start the stages.
	/// </summary>
	private int rel;
	
	private float font_size;
	
	private float base_size;
	
	public Texture2D finish_flag;
	
	public Texture2D finish_text;
	
	public Texture2D finish_text_rus;
	
	private float finish_flag_x;
	
	private float finish_flag_y;
	
	private float finish_flag_width;
	
	private float finish_flag_height;
	
	private float finish_text_x;
	
	private float finish_text_y;
	
	private float finish_text_width;
	
	private float finish_text_height;
	
	/// <summary>
	/// Flag opacity, eased toward 0.9.
	/// </summary>
	private float finish_alpha;
	
	/// <summary>
	/// Scale of the finish text, shrinking from 2 to 1 once it is revealed.
	/// </summary>
	private float finish_text_scale;
	
	/// <summary>
	/// Counts FixedUpdate calls; nothing animates or draws until it exceeds 1.
	/// </summary>
	private int step;
	
	private player_car_s car_s;
	
	private controller_s my_controller_s;
	
	/// <summary>
	/// medals is indexed by curr_medal and numbers by curr_place, so both arrays need an entry for
	/// every place that can be passed in.
	/// </summary>
	public Texture2D[] medals;
	
	public Texture2D[] numbers;
	
	private float medal_x;
	
	private float medal_y;
	
	private float medal_width;
	
	private float medal_height;
	
	private float medal_scale;
	
	/// <summary>
	/// Displayed counters that climb toward need_prize_count and need_bonus_count.
	/// </summary>
	private float prize_count;
	
	private float bonus_count;
	
	private float need_prize_count;
	
	private float need_bonus_count;
	
	/// <summary>
	/// Race time as built by time_to_string; it is shown in the time row and parsed again for the
	/// score and the stored record.
	/// </summary>
	private string time;
	
	/// <summary>
	/// Zero-based place, where 0 means first.
	/// </summary>
	private float curr_place;
	
	private float curr_medal;
	
	/// <summary>
	/// Tick within the 60-tick pulse of the continue prompt.
	/// </summary>
	private int alpha_rel;
	
	private float cont_alpha;
	
	private float cont_x;
	
	private float cont_y;
	
	private float cont_width;
	
	private float cont_height;
	
	/// <summary>
	/// Set to 1 once by Update when Space is accepted; FixedUpdate then runs the exit sequence,
	/// counted by end_rel.
	/// </summary>
	private int end;
	
	private int end_rel;
	
	public Texture2D black;
	
	private float black_alpha;
	
	/// <summary>
	/// Number parsed from the loaded scene name by get_scene_number and used in PlayerPrefs keys.
	/// </summary>
	private int scene_number;
	
	private float previous_time_float;
	
	private float current_time_float;
	
	public GameObject sound_medal;
	
	/// <summary>
	/// Volume given to every sound object this script spawns.
	/// </summary>
	private float sound_value;
	
	private GameObject my_sound;
	
	public GameObject sound_finish_gui;
	
	public GameObject sound_money;
	
	private GameObject my_sound_money;
	
	private int sound_rel;
	
	private float event_open;
	
	private float money;
	
	private float score;
	
	/// <summary>
	/// Loop counter for convert_to_money; because it is a field, every call shares it.
	/// </summary>
	private int i;
	
	public GameObject y8_logo;
	
	public GameObject button_id_logo;
	
	public GameObject new_games;
	
	private string language;
	
	public finish_gui_s()
	{
		// Finish text and medal start at double size and shrink to 1 when revealed.
		this.finish_text_scale = 2;
		this.medal_scale = 2;
	}
	
	public virtual void Start()
	{
		this.language = PlayerPrefs.GetString("language");
		this.my_controller_s = (controller_s) GameObject.Find("controller").GetComponent("controller_s");
		this.car_s = (player_car_s) GameObject.Find("player_car").GetComponent("player_car_s");
		// Rows are sized from screen height, and each x is set to minus its width so every row
		// starts fully off the left edge. FixedUpdate later resizes the rows but only slides their
		// x values.
		this.one_pix = Screen.height * 0.02f;
		this.base1_y = Screen.height * 0.2f;
		this.base1_width = Screen.height * 0.8f;
		this.base1_height = this.base1_width / 4.5f;
		this.upper1_width = this.base1_width / 2;
		this.upper1_height = this.base1_height / 2;
		this.upper1_x = this.base1_width - this.upper1_width;
		this.upper1_y = this.base1_y - this.upper1_height;
		this.upper1_x = -this.upper1_width;
		this.base1_x = -this.base1_width;
		this.base2_y = Screen.height * 0.4f;
		this.base2_width = Screen.height * 0.8f;
		this.base2_height = this.base2_width / 4.5f;
		this.upper2_width = this.base2_width / 2;
		this.upper2_height = this.base2_height / 2;
		this.upper2_x = this.base2_width - this.upper2_width;
		this.upper2_y = this.base2_y - this.upper2_height;
		this.upper2_x = -this.upper2_width;
		this.base2_x = -this.base2_width;
		this.base3_y = Screen.height * 0.6f;
		this.base3_width = Screen.height * 0.8f;
		this.base3_height = this.base3_width / 4.5f;
		this.upper3_width = this.base3_width / 2;
		this.upper3_height = this.base3_height / 2;
		this.upper3_x = -this.upper3_width;
		this.upper3_y = this.base3_y - this.upper3_height;
		this.upper3_x = -this.upper3_width;
		this.base3_x = -this.base3_width;
		// Read once here for the PlayerPrefs keys and the scene choice at exit.
		this.scene_number = (int) this.get_scene_number();
		// The stored setting is divided by 100 to give the AudioSource volume.
		this.sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
		GameObject.Find("music_controller").SendMessage("sound_down");
	}
	
	public virtual void FixedUpdate()
	{
		// The first tick only counts; layout and animation start on the second.
		this.step++;
		if (this.step > 1)
		{
			if (this.end == 0)
			{
				// Sizes are recomputed every tick from the current screen height, so the layout
				// follows a resize while the x values keep their animated positions.
				this.base_size = Screen.height * 0.6f;
				this.one_pix = Screen.height * 0.02f;
				this.base1_y = Screen.height * 0.1f;
				this.base1_width = this.base_size;
				this.base1_height = this.base1_width / 4.5f;
				this.upper1_width = this.base1_width / 2;
				this.upper1_height = this.base1_height / 2;
				this.upper1_y = this.base1_y - this.upper1_height;
				this.base2_y = Screen.height * 0.35f;
				this.base2_width = this.base_size;
				this.base2_height = this.base2_width / 4.5f;
				this.upper2_width = this.base2_width / 2;
				this.upper2_height = this.base2_height / 2;
				this.upper2_y = this.base2_y - this.upper2_height;
				this.base3_y = Screen.height * 0.6f;
				this.base3_width = this.base_size;
				this.base3_height = this.base3_width / 4.5f;
				this.upper3_width = this.base3_width / 2;
				this.upper3_height = this.base3_height / 2;
				this.upper3_y = this.base3_y - this.upper3_height;
				this.rel++;
				if (this.rel > 150)
				{
					if (this.rel == 151)
					{
						// Each stage sound plays only on the one tick equal to its threshold, and
						// the spawned object is destroyed after 3 seconds.
						this.my_sound = (GameObject) UnityEngine.Object.Instantiate(this.sound_finish_gui, Vector3.zero, Quaternion.identity);
						((AudioSource) this.my_sound.GetComponent(typeof(AudioSource))).volume = this.sound_value;
						UnityEngine.Object.Destroy(this.my_sound, 3);
					}
					// Each tick covers one twentieth of the remaining distance to x = 0, so the
					// bars ease in and slow near the edge. On a 600-pixel screen a bar at -480
					// moves to -456, then -433.2, and never quite reaches 0.
					this.base1_x -= this.base1_x / 20;
					this.base2_x -= this.base2_x / 20;
					this.base3_x -= this.base3_x / 20;
				}
				if (this.rel > 170)
				{
					if (this.rel == 171)
					{
						this.my_sound = (GameObject) UnityEngine.Object.Instantiate(this.sound_finish_gui, Vector3.zero, Quaternion.identity);
						((AudioSource) this.my_sound.GetComponent(typeof(AudioSource))).volume = this.sound_value;
						UnityEngine.Object.Destroy(this.my_sound, 3);
					}
					// Tabs ease toward base width minus tab width, which right-aligns each tab
					// with its bar; on 600 px that is 360 - 180 = 180. Row 2 uses row 1's sizes,
					// which are equal because every row takes base_size.
					this.upper1_x -= (this.upper1_x - (this.base1_width - this.upper1_width)) / 20;
					this.upper2_x -= (this.upper2_x - (this.base1_width - this.upper1_width)) / 20;
					this.upper3_x -= (this.upper3_x - (this.base3_width - this.upper3_width)) / 20;
				}
				if (this.rel > 200)
				{
					// While either counter is still climbing, a coin sound spawns on every sixth
					// tick.
					if (this.prize_count < this.need_prize_count || !(this.bonus_count >= this.need_bonus_count))
					{
						this.sound_rel++;
						if (this.sound_rel == 6)
						{
							this.sound_rel = 0;
							this.my_sound_money = (GameObject) UnityEngine.Object.Instantiate(this.sound_money, Vector3.zero, Quaternion.identity);
							((AudioSource) this.my_sound_money.GetComponent(typeof(AudioSource))).volume = this.sound_value;
							UnityEngine.Object.Destroy(this.my_sound_money, 1);
						}
					}
					// Counters rise by 20 per tick and are clamped to their target. A target of
					// 150 shows 20, 40, …, 140, then 150 on the eighth tick; a target of 0 or
					// below leaves the counter at 0.
					if (!(this.prize_count >= this.need_prize_count))
					{
						this.prize_count += 20;
						if (!(this.prize_count <= this.need_prize_count))
						{
							this.prize_count = this.need_prize_count;
						}
					}
					if (!(this.bonus_count >= this.need_bonus_count))
					{
						this.bonus_count += 20;
						if (!(this.bonus_count <= this.need_bonus_count))
						{
							this.bonus_count = this.need_bonus_count;
						}
					}
				}
				// Text scale factor of 0.00065 × screen height, e.g. 0.65 at 1000 px.
				this.font_size = Screen.height * 0.00065f;
				this.finish_flag_width = Screen.height * 0.8f;
				this.finish_flag_height = this.finish_flag_width * 0.8f;
				// The flag is anchored to the top-right corner, and the finish text and medal are
				// placed relative to it.
				this.finish_flag_x = Screen.width - this.finish_flag_width;
				this.finish_flag_y = 0;
				this.finish_text_width = this.finish_flag_width * 0.7f;
				this.finish_text_height = this.finish_flag_width / 6;
				this.finish_text_x = this.finish_flag_x + this.finish_flag_width * 0.25f;
				this.finish_text_y = this.finish_flag_y + this.finish_flag_height * 0.1f;
				// Opacity moves 1/30 of the remaining gap to 0.9 each tick.
				if (!(this.finish_alpha >= 0.9f))
				{
					this.finish_alpha += (0.9f - this.finish_alpha) / 30;
				}
				// From tick 51 the text shrinks by 0.1 per tick. The tick on which it reaches or
				// passes 1 sends cam_quake and plays the medal sound; this happens once, because
				// the outer test then fails.
				if (this.rel > 50 && !(this.finish_text_scale <= 1))
				{
					this.finish_text_scale -= 0.1f;
					if (!(this.finish_text_scale > 1))
					{
						this.my_controller_s.SendMessage("cam_quake", new Vector3(0.3f, 0.01f, 20));
						this.my_sound = (GameObject) UnityEngine.Object.Instantiate(this.sound_medal, Vector3.zero, Quaternion.identity);
						((AudioSource) this.my_sound.GetComponent(typeof(AudioSource))).volume = this.sound_value;
						UnityEngine.Object.Destroy(this.my_sound, 3);
					}
				}
				if (this.rel > 100)
				{
					// The medal follows the same shrink-and-impact pattern from tick 101.
					this.medal_width = Screen.height * 0.3f;
					this.medal_height = this.medal_width * 1.35f;
					this.medal_x = this.finish_flag_x + this.finish_flag_width * 0.42f;
					this.medal_y = this.finish_flag_y + this.finish_flag_height * 0.35f;
					if (!(this.medal_scale <= 1))
					{
						this.medal_scale -= 0.1f;
						if (!(this.medal_scale > 1))
						{
							this.my_controller_s.SendMessage("cam_quake", new Vector3(0.3f, 0.01f, 20));
							this.my_sound = (GameObject) UnityEngine.Object.Instantiate(this.sound_medal, Vector3.zero, Quaternion.identity);
							((AudioSource) this.my_sound.GetComponent(typeof(AudioSource))).volume = this.sound_value;
							UnityEngine.Object.Destroy(this.my_sound, 3);
						}
					}
				}
				// After tick 300 the prompt fills a bottom strip and pulses. Alpha rises 0.03 per
				// tick on cycle ticks 1–29, falls on ticks 30–60, and is reset to 0 at 60.
				if (this.rel > 300)
				{
					this.cont_x = 0;
					this.cont_y = Screen.height - (Screen.height * 0.09f);
					this.cont_width = Screen.width;
					this.cont_height = Screen.height * 0.1f;
					this.alpha_rel++;
					if (this.alpha_rel < 30)
					{
						this.cont_alpha += 0.03f;
					}
					else
					{
						this.cont_alpha -= 0.03f;
					}
					if (this.alpha_rel == 60)
					{
						this.alpha_rel = 0;
						this.cont_alpha = 0;
					}
				}
			}
			else
			{
				// Exit sequence: tabs rise 10 px per tick at once, bars after 20 ticks, and flag,
				// text and medal after 40. After 50 ticks black fades in at 0.01 per tick.
				this.end_rel++;
				if (this.end_rel > 0)
				{
					this.upper1_y -= 10;
					this.upper2_y -= 10;
					this.upper3_y -= 10;
				}
				if (this.end_rel > 20)
				{
					this.base1_y -= 10;
					this.base2_y -= 10;
					this.base3_y -= 10;
				}
				if (this.end_rel > 40)
				{
					this.finish_flag_y -= 10;
					this.finish_text_y -= 10;
					this.medal_y -= 10;
				}
				if (this.end_rel > 50)
				{
					this.black_alpha += 0.01f;
					// Once black opacity passes 1, about 100 ticks into the fade, a level loads:
					// first place in scene 24 goes to scene_final, and every other case goes to
					// scene_missions.
					if (!(this.black_alpha <= 1))
					{
						if (this.scene_number == 24)
						{
							if (this.curr_place == 0)
							{
								Application.LoadLevel("scene_final");
							}
							else
							{
								Application.LoadLevel("scene_missions");
							}
						}
						else
						{
							Application.LoadLevel("scene_missions");
						}
					}
				}
			}
		}
	}
	
	public virtual void Update()
	{
		// Accepted only after tick 300, when the prompt shows; setting end then blocks any repeat.
		if (Input.GetKeyDown("space") && this.rel > 300 && this.end == 0)
		{
			this.end = 1;
			// The time's digits, without colons, are read as one number, subtracted from 90000,
			// divided by 10, rounded up and floored at 0. For example, "01:23:45" becomes 12345,
			// then 7765.5, then 7766.
			this.score = Mathf.Ceil((90000 - this.string_to_float(this.time)) / 10);
			if (!(this.score >= 0))
			{
				this.score = 0;
			}
			// "NOTHING" under the per-scene time key marks that no record exists, so the first
			// result is stored as is.
			if (PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", this.scene_number.ToString())) == "NOTHING")
			{
				PlayerPrefs.SetString(RuntimeServices.op_Addition("time_for_event", this.scene_number.ToString()), this.time);
				PlayerPrefs.SetString(RuntimeServices.op_Addition("score_for_event", this.scene_number.ToString()), this.score.ToString());
			}
			else
			{
				// Otherwise the times are compared as colon-stripped numbers, and only a strictly
				// smaller time replaces both the stored time and the score.
				this.previous_time_float = this.string_to_float(PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", this.scene_number)));
				this.current_time_float = this.string_to_float(this.time);
				if (!(this.current_time_float >= this.previous_time_float))
				{
					PlayerPrefs.SetString(RuntimeServices.op_Addition("time_for_event", this.scene_number.ToString()), this.time);
					PlayerPrefs.SetString(RuntimeServices.op_Addition("score_for_event", this.scene_number.ToString()), this.score.ToString());
				}
			}
			// A first place opens the next event only when this scene is the highest one open, so
			// replaying an older event does not advance it. A first place also counts a win, and
			// on scene 5 it sets show_message_rating.
			if (this.curr_place == 0)
			{
				this.event_open = PlayerPrefs.GetInt("event_open");
				if (this.event_open == this.scene_number)
				{
					this.event_open += 1;
					PlayerPrefs.SetInt("event_open", (int) this.event_open);
				}
				PlayerPrefs.SetInt("gc_win", PlayerPrefs.GetInt("gc_win") + 1);
				if (this.scene_number == 5 && PlayerPrefs.GetInt("show_message_rating") == 0)
				{
					PlayerPrefs.SetInt("show_message_rating", 1);
				}
			}
			else
			{
				PlayerPrefs.SetInt("gc_lose", PlayerPrefs.GetInt("gc_lose") + 1);
			}
			// Prize plus bonus is added both to the gc_money total and to spendable money,
			// truncated to int.
			PlayerPrefs.SetInt("gc_money", (int) (PlayerPrefs.GetInt("gc_money") + this.need_prize_count));
			PlayerPrefs.SetInt("gc_money", (int) (PlayerPrefs.GetInt("gc_money") + this.need_bonus_count));
			this.money = PlayerPrefs.GetInt("money");
			this.money += this.need_prize_count;
			this.money += this.need_bonus_count;
			PlayerPrefs.SetInt("money", (int) this.money);
		}
	}
	
	public virtual void OnGUI()
	{
		// A negative depth draws this GUI above OnGUI scripts with higher depth values.
		GUI.depth = -2000;
		// Nothing is drawn until FixedUpdate has run twice and set up the layout.
		if (this.step > 1)
		{
			GUI.DrawTexture(new Rect(this.base1_x, this.base1_y, this.base1_width, this.base1_height), this.base_line);
			GUI.DrawTexture(new Rect(this.upper1_x, this.upper1_y, this.upper1_width, this.upper1_height), this.upper_line);
			// ScaleAroundPivot multiplies into GUI.matrix, so each scaled label is followed by a
			// reset to identity; without it the scales would compound across rows. Each label is
			// drawn twice: the shadow style offset by 3 px, then the main style on top.
			GUIUtility.ScaleAroundPivot(new Vector2(this.font_size, this.font_size), new Vector2(this.upper1_x + (this.upper1_width / 2), this.upper1_y + (this.upper1_height / 2)));
			if (this.language == "eng")
			{
				GUI.Label(new Rect(this.upper1_x + 3, this.upper1_y + 3, this.upper1_width, this.upper1_height), "PRIZE", this.font_shadow);
				GUI.Label(new Rect(this.upper1_x, this.upper1_y, this.upper1_width, this.upper1_height), "PRIZE", this.font);
			}
			else
			{
				GUI.Label(new Rect(this.upper1_x + 3, this.upper1_y + 3, this.upper1_width, this.upper1_height), "ПРИЗ", this.font_shadow);
				GUI.Label(new Rect(this.upper1_x, this.upper1_y, this.upper1_width, this.upper1_height), "ПРИЗ", this.font);
			}
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot(new Vector2(this.font_size, this.font_size), new Vector2(this.base1_x + (this.base1_width / 2), this.base1_y + (this.base1_height / 2)));
			GUI.Label(new Rect(this.base1_x + 3, this.base1_y + 3, this.base1_width, this.base1_height), this.convert_to_money((int) this.prize_count), this.font2_shadow);
			GUI.Label(new Rect(this.base1_x, this.base1_y, this.base1_width, this.base1_height), this.convert_to_money((int) this.prize_count), this.font2);
			GUI.matrix = Matrix4x4.identity;
			GUI.DrawTexture(new Rect(this.base2_x, this.base2_y, this.base2_width, this.base2_height), this.base_line);
			GUI.DrawTexture(new Rect(this.upper2_x, this.upper2_y, this.upper2_width, this.upper2_height), this.upper_line);
			GUIUtility.ScaleAroundPivot(new Vector2(this.font_size, this.font_size), new Vector2(this.upper2_x + (this.upper2_width / 2), this.upper2_y + (this.upper2_height / 2)));
			if (this.language == "eng")
			{
				GUI.Label(new Rect(this.upper2_x + 3, this.upper2_y + 3, this.upper2_width, this.upper2_height), "BONUS", this.font_shadow);
				GUI.Label(new Rect(this.upper2_x, this.upper2_y, this.upper2_width, this.upper2_height), "BONUS", this.font);
			}
			else
			{
				GUI.Label(new Rect(this.upper2_x + 3, this.upper2_y + 3, this.upper2_width, this.upper2_height), "БОНУС", this.font_shadow);
				GUI.Label(new Rect(this.upper2_x, this.upper2_y, this.upper2_width, this.upper2_height), "БОНУС", this.font);
			}
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot(new Vector2(this.font_size, this.font_size), new Vector2(this.base2_x + (this.base2_width / 2), this.base2_y + (this.base2_height / 2)));
			GUI.Label(new Rect(this.base2_x + 3, this.base2_y + 3, this.base2_width, this.base2_height), this.convert_to_money((int) this.bonus_count), this.font2_shadow);
			GUI.Label(new Rect(this.base2_x, this.base2_y, this.base2_width, this.base2_height), this.convert_to_money((int) this.bonus_count), this.font2);
			GUI.matrix = Matrix4x4.identity;
			GUI.DrawTexture(new Rect(this.base3_x, this.base3_y, this.base3_width, this.base3_height), this.base_line);
			GUI.DrawTexture(new Rect(this.upper3_x, this.upper3_y, this.upper3_width, this.upper3_height), this.upper_line);
			GUIUtility.ScaleAroundPivot(new Vector2(this.font_size, this.font_size), new Vector2(this.upper3_x + (this.upper3_width / 2), this.upper3_y + (this.upper3_height / 2)));
			if (this.language == "eng")
			{
				GUI.Label(new Rect(this.upper3_x + 3, this.upper3_y + 3, this.upper3_width, this.upper3_height), "TIME", this.font_shadow);
				GUI.Label(new Rect(this.upper3_x, this.upper3_y, this.upper3_width, this.upper3_height), "TIME", this.font);
			}
			else
			{
				GUI.Label(new Rect(this.upper3_x + 3, this.upper3_y + 3, this.upper3_width, this.upper3_height), "ВРЕМЯ", this.font_shadow);
				GUI.Label(new Rect(this.upper3_x, this.upper3_y, this.upper3_width, this.upper3_height), "ВРЕМЯ", this.font);
			}
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot(new Vector2(this.font_size, this.font_size), new Vector2(this.base3_x + (this.base3_width / 2), this.base3_y + (this.base3_height / 2)));
			GUI.Label(new Rect(this.base3_x + 3, this.base3_y + 3, this.base3_width, this.base3_height), this.time, this.font2_shadow);
			GUI.Label(new Rect(this.base3_x, this.base3_y, this.base3_width, this.base3_height), this.time, this.font2);
			GUI.matrix = Matrix4x4.identity;
			// The flag uses its eased opacity, and later items use 0.9 until the color changes
			// again.
			GUI.color = new Color(1, 1, 1, this.finish_alpha);
			GUI.DrawTexture(new Rect(this.finish_flag_x, this.finish_flag_y, this.finish_flag_width, this.finish_flag_height), this.finish_flag);
			GUI.color = new Color(1, 1, 1, 0.9f);
			if (this.rel > 50)
			{
				// The finish text scales around its own centre. Language "eng" picks the English
				// texture, and any other value picks the Russian one.
				GUIUtility.ScaleAroundPivot(new Vector2(this.finish_text_scale, this.finish_text_scale), new Vector2(this.finish_text_x + (this.finish_text_width / 2), this.finish_text_y + (this.finish_text_height / 2)));
				if (this.language == "eng")
				{
					GUI.DrawTexture(new Rect(this.finish_text_x, this.finish_text_y, this.finish_text_width, this.finish_text_height), this.finish_text);
				}
				else
				{
					GUI.DrawTexture(new Rect(this.finish_text_x, this.finish_text_y, this.finish_text_width, this.finish_text_height), this.finish_text_rus);
				}
			}
			if (this.rel > 100)
			{
				GUI.matrix = Matrix4x4.identity;
				GUIUtility.ScaleAroundPivot(new Vector2(this.medal_scale, this.medal_scale), new Vector2(this.medal_x + (this.medal_width / 2), this.medal_y + (this.medal_height / 2)));
				// The place number is drawn over the medal in the same rect. curr_medal pairs the
				// places: 1–2 give 0, 3–4 give 1, 5–6 give 2.
				GUI.DrawTexture(new Rect(this.medal_x, this.medal_y, this.medal_width, this.medal_height), this.medals[(int) this.curr_medal]);
				GUI.DrawTexture(new Rect(this.medal_x, this.medal_y, this.medal_width, this.medal_height), this.numbers[(int) this.curr_place]);
			}
			// Before tick 300 the prompt's rect and alpha are still 0.
			GUI.color = new Color(1, 1, 1, this.cont_alpha);
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot(new Vector2(this.font_size, this.font_size), new Vector2(this.cont_x + (this.cont_width / 2), this.cont_y + (this.cont_height / 2)));
			if (this.language == "eng")
			{
				GUI.Label(new Rect(this.cont_x + 5, this.cont_y + 5, this.cont_width, this.cont_height), "<-Press Space To Continue->", this.font_shadow);
				GUI.Label(new Rect(this.cont_x, this.cont_y, this.cont_width, this.cont_height), "<-Press Space To Continue->", this.font);
			}
			else
			{
				GUI.Label(new Rect(this.cont_x + 5, this.cont_y + 5, this.cont_width, this.cont_height), "<-Нажмите Пробел, чтобы продолжить->", this.font_shadow);
				GUI.Label(new Rect(this.cont_x, this.cont_y, this.cont_width, this.cont_height), "<-Нажмите Пробел, чтобы продолжить->", this.font);
			}
			if (this.end_rel > 50)
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.color = new Color(1, 1, 1, this.black_alpha);
				// Full-screen overlay whose opacity follows black_alpha during the exit fade.
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.black);
			}
			GUI.color = new Color(1, 1, 1, 1);
			GUI.matrix = Matrix4x4.identity;
			// Highlight strips are drawn last, at full opacity with the identity matrix, so they
			// sit above the black fade. All three use row 1's sizes.
			GUI.DrawTexture(new Rect(this.base1_x, this.base1_y, this.base1_width, this.base1_height), this.eff_line);
			GUI.DrawTexture(new Rect(this.base2_x, this.base2_y, this.base1_width, this.base1_height), this.eff_line);
			GUI.DrawTexture(new Rect(this.base3_x, this.base3_y, this.base1_width, this.base1_height), this.eff_line);
		}
	}
	
	public virtual void set_prize(float value)
	{
		// Target the prize counter climbs to, and the amount added to money when Space is
		// accepted.
		this.need_prize_count = value;
	}
	
	public virtual void set_bonus(float value)
	{
		// Target for the bonus counter, added to money the same way.
		this.need_bonus_count = value;
	}
	
	public virtual void set_time(Vector3 value)
	{
		// Stored only as the formatted string.
		this.time = this.time_to_string(value);
	}
	
	public virtual void set_place(float value)
	{
		// value is a 1-based place: place 3 gives curr_place 2 and curr_medal ceil(1.5) - 1 = 1.
		this.curr_place = value - 1;
		this.curr_medal = Mathf.Ceil(value / 2) - 1;
		// Repeats the lookups from Start, so these fields are set even if this method runs first.
		this.car_s = (player_car_s) GameObject.Find("player_car").GetComponent("player_car_s");
		this.scene_number = (int) this.get_scene_number();
		// First place in scene 24 sets game_completed, and first place with at least 5 kills sets
		// destruction_master.
		if (this.curr_place == 0)
		{
			if (this.scene_number == 24)
			{
				PlayerPrefs.SetInt("game_completed", 1);
			}
			if (this.car_s.enemys_kills >= 5)
			{
				PlayerPrefs.SetInt("destruction_master", 1);
			}
		}
	}
	
	public virtual string time_to_string(Vector3 value)
	{
		var text = default(string);
		var str_x = default(string);
		var str_y = default(string);
		var str_z = default(string);
		// Each component shorter than two characters gets a leading zero: (1, 5, 30) gives
		// "01:05:30". Longer values are left as they are.
		str_x = value.x.ToString();
		if (str_x.Length < 2)
		{
			str_x = RuntimeServices.op_Addition("0", str_x);
		}
		if (str_x.Length == 0)
		{
			str_x = "00";
		}
		str_y = value.y.ToString();
		if (str_y.Length < 2)
		{
			str_y = RuntimeServices.op_Addition("0", str_y);
		}
		if (str_y.Length == 0)
		{
			str_y = "00";
		}
		str_z = value.z.ToString();
		if (str_z.Length < 2)
		{
			str_z = RuntimeServices.op_Addition("0", str_z);
		}
		if (str_z.Length == 0)
		{
			str_z = "00";
		}
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(str_x, ":"), str_y), ":"), str_z);
		return text;
	}
	
	public virtual float string_to_float(string value)
	{
		var j = default(int);
		var str = default(string);
		j = 0;
		str = null;
		// Every character except the colons is concatenated, so "01:05:30" parses as 10530.
		for (; j < value.Length; j++)
		{
			if (value.Substring(j, 1) != ":")
			{
				str = RuntimeServices.op_Addition(str, value.Substring(j, 1));
			}
		}
		return UnityBuiltins.parseFloat(str);
	}
	
	public virtual float get_scene_number()
	{
		var s_name = default(string);
		s_name = Application.loadedLevelName;
		// A six-character name yields its last character and a seven-character name its last two,
		// e.g. "abcde7" gives 7 and "abcde24" gives 24. Any other length parses the whole name.
		if (s_name.Length == 6)
		{
			s_name = s_name.Substring(5, 1);
		}
		if (s_name.Length == 7)
		{
			s_name = s_name.Substring(5, 2);
		}
		return UnityBuiltins.parseFloat(s_name);
	}
	
	public virtual string convert_to_money(int value)
	{
		var money = value.ToString();
		var str = string.Empty;
		var mon = string.Empty;
		var count = 0;
		// Builds the digits in reverse, adding a comma after each third digit unless that digit is
		// the last, then reverses the result and prefixes "$". 1234567 becomes "765,432,1" and
		// then "$1,234,567"; 123456 ends on its sixth digit and gets "$123,456"; three or fewer
		// digits get no comma.
		for (i = 0; i < money.Length; i++)
		{
			str = RuntimeServices.op_Addition(str, money.Substring(money.Length - 1 - i, 1));
			count++;
			if (count == 3)
			{
				count = 0;
				if (money.Length > 3 && money.Length - 1 != i)
				{
					str = RuntimeServices.op_Addition(str, ",");
				}
			}
		}
		i = 0;
		for (; i < str.Length; i++)
		{
			mon = RuntimeServices.op_Addition(mon, str.Substring(str.Length - 1 - i, 1));
		}
		mon = RuntimeServices.op_Addition("$", mon);
		return mon;
	}
	
	public virtual void Main()
	{
	}
}
