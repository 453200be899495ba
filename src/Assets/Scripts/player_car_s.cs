/*
 * Drives the player's car in a Unity race. Start reads the saved car choice and upgrade levels and
 * turns them into speed, acceleration, grip, armor and hydraulics. FixedUpdate waits one tick,
 * runs car_init to find the car's child parts and sort the track's control points, and after
 * start_race_now sets start_race it runs the steering, movement, checkpoint, skidmark, nitro,
 * reset, damage and weapon steps in a fixed order every tick. Physics callbacks (OnTriggerStay,
 * OnCollisionStay) fill per-tick state such as all_trigger, coll_with_finish and side_speed, which
 * the next FixedUpdate uses and clears. Update and OnGUI handle the fire and camera keys and draw
 * the aim marker, and public methods such as hp_down, bullet5_shock, finish_now and start_race_now
 * let other objects act on the car.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

[Serializable]
public class player_car_s : MonoBehaviour {
	/// <summary>
	/// Shared loop counters used by almost every method; each loop sets them from the start, so no
	/// value carries from one method to the next.
	/// </summary>
	private int i;
	private int i2;
	[Header(">>>>>---GAMEPLAYER VARIABLES")]
	public string driver_name;
	public int car_mesh_number;
	/// <summary>
	/// Start sets this to 1.2 but keeps the upgraded value in base_max_speed; once the race runs,
	/// nitro_control overwrites max_speed from base_max_speed every tick.
	/// </summary>
	public float max_speed;
	/// <summary>
	/// Speed gained per tick while accelerating. nitro_control sets it every tick from
	/// max_acceleration, doubled during nitro, so it is still 0 on the first race tick, because
	/// car_moving runs before nitro_control.
	/// </summary>
	private float acceleration;
	public float max_acceleration;
	private Component[] my_children;
	private Component[] my_renderer;
	/// <summary>
	/// Inspector default, scaled in Start. car_moving uses it both in the turning divisor and as
	/// the rate at which the travel heading catches up with the body.
	/// </summary>
	public float skid_balance = 0.1f;
	private int step;
	/// <summary>
	/// Filled by car_init from children named wheel1..wheel4. Entries 0 and 1 carry the skid points
	/// and ground rays, and entries 2 and 3 carry the wheel smoke.
	/// </summary>
	private GameObject[] wheels = new GameObject[4];
	private GameObject wheel1;
	private GameObject wheel2;
	public float armor;
	public int shot;
	private int ground;
	private Rigidbody my_rigidbody;
	/// <summary>
	/// Steering amount in degrees. Turn input in car_moving builds it up, it decays when there is
	/// no turn input, and wheels_anim clamps it to ±40. It also drives the front wheel angle, body
	/// roll, yaw rate and camera roll.
	/// </summary>
	private float q;
	private float wheel_speed;
	private GameObject my_camera;
	/// <summary>
	/// Separate object whose yaw is the direction the car actually moves. It trails the body's yaw,
	/// so the car slides at speed.
	/// </summary>
	private GameObject my_rot_obj;
	private int input_turn;
	private int input_accel;
	private float max_rot;
	private GameObject body;
	private float dist_from_car;
	private RaycastHit ray_down;
	private RaycastHit ray_left;
	private RaycastHit ray_right;
	private RaycastHit ray_up;
	private RaycastHit ray_back;
	/// <summary>
	/// Adds one for each ground-facing ray that hits road while the car is tilted, and one when
	/// below y = 0. Above 50 the car blinks, above 200 it respawns, and a road hit under the car
	/// sets it back to 0.
	/// </summary>
	private int car_reset_time;
	private int visible_rel;
	private GameObject[] all_control_points;
	private float near_dist;
	private GameObject near_point;
	private float curr_dist;
	private RaycastHit camera_ray;
	private float curr_dist_cam;
	private RaycastHit wheel1_ray;
	private RaycastHit wheel2_ray;
	/// <summary>
	/// Extra downward velocity added each airborne tick. It is exactly 0 while ray_down finds
	/// ground, and car_moving allows steering only then.
	/// </summary>
	public float grave;
	/// <summary>
	/// Latch that lets one jump boost happen per ramp contact. Contact with anything not named
	/// tramplin sets it back to 1.
	/// </summary>
	private int allow_tramplin;
	private tramplin_s tramplin_s;
	public int nitro_count;
	/// <summary>
	/// Nitro lasts this many physics ticks.
	/// </summary>
	private int nitro_max_time = 300;
	private int nitro_time;
	public float hydraulics;
	public int lvl_weapon;
	public int lvl_nitro;
	public float lvl_engine;
	public float lvl_tire;
	public float lvl_armor;
	public float lvl_hydra;
	[Header(">>>>>---CONTROL VARIABLES")]
	public GameObject[] meshes;
	public GameObject rot_obj;
	public GameObject skidmark_point;
	public GameObject skidmark;
	private Quaternion rot;
	private GameObject my_skidmarks_point1;
	private GameObject my_skidmarks_point2;
	private Renderer skid_renderer;
	private GameObject my_skidmark1;
	private GameObject my_skidmark2;
	/// <summary>
	/// Starts at a random value below 0.001 and gains 1 per control point passed, so its whole part
	/// counts points passed.
	/// </summary>
	public float passed_point;
	private GameObject[] all_points;
	private int points_count;
	private control_point_s curr_point_s;
	/// <summary>
	/// Indexed by each control point's own index, with room for 200 points. rot_points and
	/// control_collider use the same indexing.
	/// </summary>
	private Vector3[] array_points = new Vector3[200];
	private Quaternion[] rot_points = new Quaternion[200];
	/// <summary>
	/// Index of the next control point to pass. The value 0 is handled through the finish trigger
	/// instead of its collider.
	/// </summary>
	private int current_point;
	private int close_to_point;
	private int coll_with_finish;
	private Vector3 save_point;
	private Quaternion save_point_rot;
	public int was_finish;
	/// <summary>
	/// Distance moved per physics tick along the travel heading. It is negative while reversing.
	/// </summary>
	public float speed;
	/// <summary>
	/// Room for five enemies; Start fills it in the order FindGameObjectsWithTag returns them.
	/// </summary>
	private enemy_s[] enemy_s = new enemy_s[5];
	private int total_enemys;
	public Texture2D aim_image;
	private int total_enemy;
	private GameObject[] all_enemy;
	private enemy_s[] enemy_in_close = new enemy_s[5];
	private enemy_s[] enemy_on_screen = new enemy_s[5];
	private int on_screen_count;
	private int forward_count;
	private float enemy_dist;
	public enemy_s closed_enemy;
	private float curr_enemy_dist;
	public GUIStyle font;
	private RaycastHit[] ray_to_enemy = new RaycastHit[5];
	private float aim_width;
	private float aim_height;
	private float aim_rot;
	private GameObject cannon;
	private Quaternion cannon_rot;
	public float hp = 1;
	public float base_max_speed;
	public GameObject[] bullets = new GameObject[5];
	private GameObject bullet_point;
	private GameObject my_bullet;
	private Collider my_collider_obj;
	public GameObject[] bullets_flash = new GameObject[5];
	/// <summary>
	/// 0 when no volley is running. Otherwise it counts ticks since the shot key was pressed, and
	/// shot_system fires bullets on fixed counts.
	/// </summary>
	private int start_shot;
	private GameObject mesh_for_b5;
	private Renderer mesh_for_b5_rend;
	/// <summary>
	/// Ticks left of the shock effect started by bullet5_shock.
	/// </summary>
	private float shock_time;
	private controller_s my_controller_s;
	private int shock_turn;
	private Collider[] control_collider = new Collider[200];
	/// <summary>
	/// Distinct triggers touched since the last points_verefy, which clears them every race tick.
	/// </summary>
	private Collider[] all_trigger = new Collider[10];
	private int trigger_count;
	private int in_array;
	public GameObject big_exp;
	public GameObject end;
	private player_car_end_s end_s;
	/// <summary>
	/// 0 while the car is alive. hp_control sets it to 1 on destruction, which switches the camera,
	/// and car_reset_function clears it on respawn.
	/// </summary>
	private int destroy_time;
	public GameObject flare;
	private GameObject my_skidmark;
	public GameObject skid_trail;
	private GameObject my_skid_trail;
	private GameObject my_skid_trail2;
	private int skid_create;
	private int allow_skid;
	public GameObject wheel_smoke;
	private GameObject my_wheel_smoke1;
	private GameObject my_wheel_smoke2;
	private ParticleEmitter my_wheel_smoke1_emit;
	private ParticleEmitter my_wheel_smoke2_emit;
	private int start_smoke;
	private float shake_after_air;
	private ParticleEmitter my_nitro_emit;
	private ParticleEmitter my_nitro_emit2;
	public float cam_up;
	private float add_cam_speed;
	private float koeef_speed;
	private float turn_speed = 1;
	private float hp_down_coll = 0.001f;
	private ParticleEmitter tire_smoke1_emit;
	private ParticleEmitter tire_smoke2_emit;
	public GameObject fallen_smoke;
	private ParticleEmitter damage_ef1_emit;
	private ParticleEmitter damage_ef2_emit;
	private ParticleEmitter damage_ef3_emit;
	/// <summary>
	/// Damage cooldown. damage_ef raises it by 1 per tick up to 10, and a collision hurts only when
	/// it is above 3, which leaves at least four ticks between hits.
	/// </summary>
	public int damage_rel;
	public int start_race;
	/// <summary>
	/// Launch speed built up by holding accelerate before the start; start_race_now uses it.
	/// </summary>
	public float first_speed;
	public int allow_speed_ef;
	/// <summary>
	/// Extra speed from holding a straight line. It is added only while the car moves, never stored
	/// in speed.
	/// </summary>
	public float add_speed;
	/// <summary>
	/// Ticks since the last turn, brake, collision or released accelerator, capped at 100. Above 50
	/// add_speed builds up, and below 50 add_speed decays.
	/// </summary>
	private int down_sprint;
	private int finish;
	private gui_s gui_s;
	public float bonus;
	/// <summary>
	/// Amount each add_bonus call adds to bonus.
	/// </summary>
	private float bonus_value = 200f;
	private GameObject[] all_tramplines;
	private int one_nitro_ef;
	private ParticleEmitter drive_smoke_emit;
	public GameObject barrels_set;
	private GameObject my_barrels_set;
	public float sound_value;
	public GameObject sound_fall;
	private AudioSource my_sound_fall;
	private GameObject my_sound_fall_obj;
	public GameObject sound_nitro;
	private AudioSource my_sound_nitro;
	private GameObject my_sound_nitro_obj;
	public GameObject sound_back;
	private AudioSource my_sound_back;
	private GameObject my_sound_back_obj;
	private int one_sound_back;
	private int create_barrels;
	public GameObject[] sound_weapon = new GameObject[5];
	private GameObject my_sound_weapon;
	public GameObject sound_car_exp;
	private GameObject my_sound_car_exp;
	public GameObject sound_collision;
	private GameObject my_sound_collision;
	/// <summary>
	/// Ticks since the last collision sound, counted up to 100 in car_moving. OnCollisionStay needs
	/// more than 20 or 99 depending on the case.
	/// </summary>
	private int start_sound_collision = 0;
	private RaycastHit corner_ray1;
	private RaycastHit corner_ray2;
	public GameObject sound_shocker_ef;
	private GameObject my_sound_shocker_ef;
	private float difference_angle;
	private float side_speed;
	private Renderer light1;
	private Renderer light2;
	private float light_alpha;
	private float slow_speed;
	private float speed_bonus;
	private float acceleration_bonus;
	private int allow_weapon = 1;
	public int button_rel;
	public int was_exp;
	public int enemys_kills;
	public int camera_view;


	private string language;


	/// <summary>
	/// Runs once before any FixedUpdate. The order matters: upgrade levels must be loaded before
	/// the stat formulas, and the unused car meshes are destroyed here so that car_init, one tick
	/// later, finds only the chosen mesh's parts.
	/// </summary>
	public virtual void Start() {
		language = PlayerPrefs.GetString("language");

		max_speed = 1.2f;
		max_acceleration = 0.005f;

		all_tramplines = GameObject.FindGameObjectsWithTag("tag_tramplin");
		gui_s = GameObject.Find("gui").GetComponent("gui_s") as gui_s;

		GameObject.Find("real_camera").SendMessage("blur_off");

		car_mesh_number = PlayerPrefs.GetInt("car_number");
		lvl_armor = PlayerPrefs.GetInt("lvl_armor");
		lvl_hydra = PlayerPrefs.GetInt("lvl_hydra");
		lvl_tire = PlayerPrefs.GetInt("lvl_tire");
		lvl_engine = PlayerPrefs.GetInt("lvl_engine");
		lvl_weapon = PlayerPrefs.GetInt("lvl_weapon");
		lvl_nitro = PlayerPrefs.GetInt("lvl_nitro");


		//test start
		if (Application.loadedLevelName == "scene0") {
			car_mesh_number = 3;
			lvl_engine = 5;
			lvl_nitro = 5;
			lvl_hydra = 10;
			lvl_tire = 5;
			lvl_weapon = 5;
			lvl_armor = 5;
		}
		//test end
		i = 0;
		// Every mesh except the one at car_mesh_number is destroyed. Destroy takes effect only
		// after the current frame, which is one reason car_init waits until step 2.
		for (i = 0; i < this.meshes.Length; i++) {
			if (i != car_mesh_number) {
				Destroy(meshes[i]);
			}
		}
		my_rigidbody = gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
		my_camera = GameObject.Find("camera");
		my_rot_obj = Instantiate(rot_obj, transform.position, transform.rotation) as GameObject;
		my_rot_obj.name = "player_rot_obj";
		my_skidmarks_point1 = Instantiate(skidmark_point, Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject;
		my_skidmarks_point2 = Instantiate(skidmark_point, Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject;
		all_control_points = GameObject.FindGameObjectsWithTag("tag_control_point");
		// A random value below 0.001 only shifts passed_point's fraction; whole points come from
		// points_verefy.
		passed_point = UnityEngine.Random.value * 0.001f;
		all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
		// Enemies are matched by position in the tag search, so enemy_s[i] and later
		// ray_to_enemy[i] refer to the same car.
		for (i = 0; i < all_enemy.Length; i++) {
			enemy_s[i] = all_enemy[i].GetComponent("enemy_s") as enemy_s;
		}
		total_enemy = GameObject.FindGameObjectsWithTag("tag_enemy").Length;
		aim_width = Screen.height/8;
		aim_height = aim_width;
		base_max_speed = max_speed;
		shot = lvl_weapon;
		nitro_count = lvl_nitro;
		base_max_speed = max_speed;

		// Car models with a higher index start with better base stats. For car 3, base_max_speed
		// gets 0.3, max_acceleration 0.0015, skid_balance 0.015, armor 1.2 and hydraulics 0.6
		// added.
		base_max_speed += (car_mesh_number * 0.1f);
		max_acceleration += (car_mesh_number * 0.0005f);
		skid_balance += (car_mesh_number * 0.005f);
		armor += (car_mesh_number * 0.4f);
		hydraulics += (car_mesh_number * 0.2f);

		// Each upgrade level adds a share of the current value. For lvl_engine 5, base_max_speed
		// gains 1.2 × 0.15 / 10 × 5 = 0.09, and max_acceleration grows by 15%.
		base_max_speed += max_speed * 0.15f / 10 * lvl_engine;
		max_acceleration += max_acceleration * 0.3f / 10 * lvl_engine;
		skid_balance += skid_balance * 0.4f / 10 * lvl_tire;
		armor += armor * 1.3f / 10 * lvl_armor;
		hydraulics += hydraulics * 1.3f / 10 * lvl_hydra;


		my_controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;

		// Only 62% of the speed gained above the unmodified 1.2 is kept. For car 3 at engine 5:
		// 1.59 − 1.2 = 0.39, × 0.62 = 0.2418, so base_max_speed becomes 1.4418.
		speed_bonus = this.base_max_speed - max_speed;
		speed_bonus *= 0.62f;
		base_max_speed = max_speed + speed_bonus;


		// In the same way, 75% of the acceleration above 0.0045 is kept. For car 3 at engine 5:
		// 0.007475 → 0.0045 + 0.002975 × 0.75 ≈ 0.006731.
		acceleration_bonus = max_acceleration - 0.0045f;
		acceleration_bonus *= 0.75f;
		max_acceleration = 0.0045f + acceleration_bonus;
		print(max_acceleration);



		// All speed-related stats are scaled down together. base_max_speed 1.4418 × 0.65 ≈ 0.937,
		// and turn_speed becomes 1 × 0.65 × 0.35 = 0.2275.
		koeef_speed = 0.65f;
		base_max_speed *= koeef_speed;
		max_acceleration *= koeef_speed;
		skid_balance *= koeef_speed;
		turn_speed *= koeef_speed * 0.35f;
		// skid_balance gets another 0.6 factor. For car 3 with lvl_tire 5: 0.115 × 1.2 × 0.65 ×
		// 0.6 ≈ 0.0538.
		skid_balance *= 0.6f;


		// The stored volume is a 0–100 value, converted here to the 0–1 range AudioSource.volume
		// uses.
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
		// Weapons are turned off in these two scenes; Update and OnGUI check allow_weapon.
		if (Application.loadedLevelName == "scene7" || Application.loadedLevelName == "scene13")
			allow_weapon = 0;

		// The final armor divides all damage in hp_down and the barrel hit, so a higher value
		// means less hp lost.
		armor *= 1.3f;


		camera_view = PlayerPrefs.GetInt("camera_view");

		driver_name = PlayerPrefs.GetString("user_name");
		// An empty or single-space saved name falls back to a default. The Russian language
		// setting replaces any name. lap_completed_event compares this name with the gui's leader
		// entry.
		if (driver_name == string.Empty || driver_name == " ")
			driver_name = "Player";

		if (language == "rus")
			driver_name = "Вы";


	}

	/// <summary>
	/// Physics tick. step delays car setup by one tick and race logic by two, and camera and hp
	/// checks run even before the race starts. Per-tick collision and trigger data from the
	/// previous physics step are read here.
	/// </summary>
	public virtual void FixedUpdate() {
		// Integer division of Screen.height, so 1080 gives an aim marker 154 pixels wide.
		aim_width = Screen.height/7;
		aim_height = aim_width;
		// button_rel cycles 0..40 and is public for other objects to read.
		button_rel++;
		if (button_rel == 41)
			button_rel = 0;

		if (step < 10)
			step++;
		if (step == 2) {
			car_init();
		}
		if (step > 2) {


			if (start_race == 0) {	
				first_speed_mode();
			}


			// The order matters: points_verefy must see the triggers collected since the last
			// tick, car_moving sets the wheel rays that skidmark_control reads, and nitro_control
			// sets the acceleration that the next car_moving uses.
			if (start_race == 1) {
				wheels_anim();
				points_verefy();
				car_moving();
				skidmark_control();
				nitro_control();
				car_reset_function();
				damage_ef();
				shot_system();
				down_speed_collider();
			}
		}

		camera_control();
		hp_control();


		// Cleared at the end of every tick; OnCollisionStay sets it again while the car touches an
		// object named road.
		ground = 0;

	}

	/// <summary>
	/// Called for every contact during the physics step. Contacts with anything not named road push
	/// the car sideways, spawn sparks, shake the camera, cost hp and speed, and play a collision
	/// sound. Ramps add a one-time speed boost.
	/// </summary>
	public virtual void OnCollisionStay(Collision coll) {
		if (coll.gameObject.name == "road") {
			ground = 1;
		} else {
			// ray_left points along transform.right, so a hit there pushes toward −right, away
			// from the obstacle. If both side rays hit, the second assignment wins. car_moving
			// applies side_speed and lets it decay by a tenth per tick.
			if (ray_left.collider != null)
				side_speed = -speed / 3;
			if (ray_right.collider != null)
				side_speed = +speed / 3;
			down_sprint = 0;
			// Sparks appear only above 0.1 speed and only while fewer than 15 tag_clash_flare
			// objects exist, which caps how many pile up during a long scrape.
			if (speed > 0.1f && GameObject.FindGameObjectsWithTag("tag_clash_flare").Length < 15)
				Instantiate(flare, coll.contacts[0].point - new Vector3(0, 0.5f, 0), flare.transform.rotation);

			if (coll.gameObject.tag == "tag_enemy") {
				if (speed > 0.1f && damage_rel > 3) {
					damage_rel = 0;
					// Enemy contact costs half of hp_down_coll, at most once per damage_rel
					// cooldown, ignoring armor.
					hp -= hp_down_coll / 2;
					my_controller_s.SendMessage("cam_quake", new Vector3(0.01f, 0.01f, 20));
				}		
			} else if (coll.gameObject.name == "barrel") {
				my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.01f, 20));
				// This barrel hit is divided by armor and applies on every contact tick, with no
				// cooldown; the cooldown hit below comes on top of it.
				hp -= 0.15f / armor;
				coll.gameObject.SendMessage("up", speed);
				if (speed > 0.3f) {
					speed -= 0.01f / hydraulics;
					if (speed < 0)
						speed = 0;
				}
				if (speed > 0.1f && damage_rel > 3) {
					damage_rel = 0;
					hp -= hp_down_coll;
					my_controller_s.SendMessage("cam_quake", new Vector3(0.01f, 0.01f, 20));
				}

			} else if (coll.gameObject.name != "tramplin") {
				if (speed > 0.1f && damage_rel > 3) {
					damage_rel = 0;
					hp -= (hp_down_coll / 2);
				}
				// When ray_back, which runs from behind the car to 5.5 units ahead of it, also
				// hits something, the car is taken to be hitting head-on. It loses a flat 0.1
				// speed, and the sound is limited to once per 100 ticks.
				if (ray_back.collider != null) {
					my_controller_s.SendMessage("cam_quake_force", new Vector3(1 * speed, 0.01f, 20));
					if (speed > 0.4f && start_sound_collision > 99) {
						start_sound_collision = 0;
						my_sound_collision = Instantiate(sound_collision, transform.position, transform.rotation) as GameObject;
						(my_sound_collision.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_collision, 3);
					}
					if (speed > 0.1f) {
						speed -= 0.1f;
						if (speed < 0)
							speed = 0;
					}
				} else {
					// Glancing contacts cost less speed when hydraulics is higher: 0.2 /
					// hydraulics, only above 0.4 speed, with the sound allowed again after 20
					// ticks.
					if (speed > 0.4f) {
						speed -= 0.2f / hydraulics;
						if (speed < 0)
							speed = 0;
					}
					if (speed > 0.4f && start_sound_collision > 20) {
						start_sound_collision = 0;
						my_sound_collision = Instantiate(sound_collision, transform.position, transform.rotation) as GameObject;
						(my_sound_collision.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_collision, 3);
					}
				}
			}
			if (speed > 0.2f)
				my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.01f, 40));
		}

		// The boost multiplies speed by 1.5 only if the ramp's allow_jump flag is still 1. The
		// flag is cleared here, and lap_completed_event re-arms every ramp, so each ramp boosts
		// once per lap.
		if (coll.gameObject.name == "tramplin") {
			if (allow_tramplin == 1) {
				allow_tramplin = 0;
				tramplin_s = coll.gameObject.transform.parent.GetComponent("tramplin_s") as tramplin_s;
				if (tramplin_s.allow_jump == 1) {
					tramplin_s.allow_jump = 0;
					speed *= 1.5f;
				}
			}
		} else
			allow_tramplin = 1;


	}

	/// <summary>
	/// Visual only: spins all four wheels, steers the front pair by q and rolls the body. The speed
	/// and heading do not depend on it.
	/// </summary>
	public virtual void wheels_anim() {
		// The wheel smoke is parented to spinning wheels, so its world rotation is set back to
		// identity each tick to keep the emitters upright.
		my_wheel_smoke1.transform.rotation = Quaternion.Euler(0, 0, 0);
		my_wheel_smoke2.transform.rotation = Quaternion.Euler(0, 0, 0);
		// Wheels turn 30 degrees per tick per unit of speed. Models 5 and 6 spin the other way.
		wheel_speed = speed * 30;
		for (i = 0; i < 4; i++) {
			if (car_mesh_number == 0)
				wheels[i].transform.Rotate(wheel_speed, 0, 0);
			if (car_mesh_number == 1)
				wheels[i].transform.Rotate(wheel_speed, 0, 0);
			if (car_mesh_number == 2)
				wheels[i].transform.Rotate(wheel_speed, 0, 0);
			if (car_mesh_number == 3)
				wheels[i].transform.Rotate(wheel_speed, 0, 0);
			if (car_mesh_number == 4)
				wheels[i].transform.Rotate(wheel_speed, 0, 0);
			if (car_mesh_number == 5)
				wheels[i].transform.Rotate(-wheel_speed, 0, 0);
			if (car_mesh_number == 6)
				wheels[i].transform.Rotate(-wheel_speed, 0, 0);
		}
		// q is clamped here, one step after car_moving changed it, so car_moving can briefly see
		// values just past ±40.
		if (q > 40)
			q = 40;
		if (q < -40)
			q = -40;
		// The steered wheel is reset to its rest rotation before each Rotate, so the angle stays
		// at q rather than building up. Model 6 steers with the opposite sign.
		wheel1.transform.localRotation = Quaternion.Euler(0, 0, 0);
		if (car_mesh_number == 6)
			wheel1.transform.Rotate(0, q, 0);
		if (car_mesh_number == 5)
			wheel1.transform.Rotate(0, -q, 0);
		if (car_mesh_number == 4)
			wheel1.transform.Rotate(0, -q, 0);
		if (car_mesh_number == 3)
			wheel1.transform.Rotate(0, -q, 0);
		if (car_mesh_number == 2)
			wheel1.transform.Rotate(0, -q, 0);
		if (car_mesh_number == 1)
			wheel1.transform.Rotate(0, -q, 0);
		if (car_mesh_number == 0)
			wheel1.transform.Rotate(0, -q, 0);
		wheel2.transform.rotation = wheel1.transform.rotation;
		// Body roll follows q / 5 degrees. The blend factor 0.3 × speed means no roll change when
		// stopped, and at speed 1 it moves 30% of the way per tick.
		body.transform.localRotation = Quaternion.Lerp(body.transform.localRotation, Quaternion.Euler(0, 0, q / 5), 0.3f * speed);
	}

	/// <summary>
	/// Raycast helper used for every ray in this class. The direction is dir normalized, so only
	/// dist sets the length. On a miss it returns an empty RaycastHit whose collider is null, which
	/// callers test for. The DrawRay calls only show in the editor.
	/// </summary>
	public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist) {
		Debug.DrawRay(start_pos, ((start_pos + dir) - start_pos).normalized * dist, Color.white);
		Debug.DrawRay(start_pos, ((start_pos + dir) - start_pos).normalized * 0.1f, Color.blue);
		RaycastHit hit;
		Physics.Raycast(start_pos, ((start_pos + dir) - start_pos).normalized, out hit, dist);

		return hit;

	}

	/// <summary>
	/// Detects a stuck or flipped car. Counts rise while road is found beside, above or across the
	/// car, or while the car is below y = 0. After 50 counts the car blinks, and after 200 it is
	/// moved back to the last passed control point with full hp.
	/// </summary>
	public virtual void car_reset_function() {
		ray_left = my_ray(transform.position, transform.right, 3);
		ray_right = my_ray(transform.position, -transform.right, 3);
		ray_up = my_ray(transform.position, transform.up, 1.5f);

		// Starts 4.5 units behind and 2 above the car and reaches 10 units forward.
		// OnCollisionStay and nitro_control also read the result.
		ray_back = my_ray(transform.position - (transform.forward * 4.5f) + (transform.up * 2), transform.forward, 10);

		if (ray_back.collider != null && ray_back.collider.name == "road") {
			car_reset_time++;
		}
		if (ray_left.collider != null && ray_left.collider.name == "road") {
			car_reset_time++;
		}
		if (ray_right.collider != null && ray_right.collider.name == "road") {
			car_reset_time++;
		}
		// Several rays can hit road in the same tick, so the count can rise by up to 5 per tick.
		// At that rate the 200 limit is reached after 40 ticks.
		if (ray_up.collider != null && ray_up.collider.name == "road") {
			car_reset_time++;
		}
		// A destroyed car is moved to y = −1000 by hp_control, so this check also counts for it
		// and lets the respawn below bring it back.
		if (transform.position.y < 0) {
			car_reset_time++;
		}
		if (car_reset_time > 50) {			
			visible_rel++;
			// Renderers switch off at count 10 and back on at 20, giving a 20-tick blink.
			// mesh_for_b5, the shock overlay, is left alone.
			if (visible_rel == 10) {
				for (i = 0; i < my_renderer.Length; i++) {
					if (my_renderer[i].name != "mesh_for_b5")
						(my_renderer[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				}
			}
			if (visible_rel == 20) {
				for (i = 0; i < my_renderer.Length; i++) {
					if (my_renderer[i].name != "mesh_for_b5")
						(my_renderer[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				}
				visible_rel = 0;
			}

			if (car_reset_time > 200) {
				near_dist = 1000;

				// A zero save_point means no control point has been passed yet, so the car goes to
				// control point 0.
				if (save_point == Vector3.zero) {
					transform.position = array_points[0];
					transform.rotation = rot_points[0];
				} else {
					transform.position = save_point;
					transform.rotation = save_point_rot;
				}
				// Every renderer is turned back on except the shock overlay, which stays hidden,
				// in case the reset came mid-blink or mid-shock.
				for (i = 0; i < my_renderer.Length; i++) {
					(my_renderer[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
					if (my_renderer[i].name == "mesh_for_b5")
						(my_renderer[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				}
				car_reset_time = 0;
				// Clearing destroy_time switches camera_control back to following the car, and
				// hp_control can destroy it again.
				destroy_time = 0;
				hp = 1f;
				speed = 0;


			}
		}
	}

	/// <summary>
	/// One-time setup run from FixedUpdate at step 2. It finds the chosen mesh's parts by child
	/// name, places the skid points and wheel smoke, and builds the ordered control-point arrays.
	/// Every method after it expects these references to be set.
	/// </summary>
	public virtual void car_init() {
		
		my_children = this.gameObject.GetComponentsInChildren(typeof(Transform));
		my_renderer = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		for (i = 0; i < my_children.Length; i++) {
			// Skid points sit 0.4 units below the front wheel centres, or 0.7 for model 4, whose
			// wheel rays in car_moving are also longer.
			float my_plus_y = -0.4f;
			if (car_mesh_number == 4)
				my_plus_y = -0.7f;

			if (my_children[i].name == "wheel1") {
				this.wheels[0] = my_children[i].gameObject;
				my_skidmarks_point1.transform.position = wheels[0].transform.position + new Vector3(0, my_plus_y, 0);
				// Parenting to the car after positioning keeps the offset fixed as the car moves.
				my_skidmarks_point1.transform.parent = transform;

			}
			if (my_children[i].name == "wheel2") {
				this.wheels[1] = my_children[i].gameObject;
				my_skidmarks_point2.transform.position = wheels[1].transform.position + new Vector3(0, my_plus_y, 0);
				my_skidmarks_point2.transform.parent = transform;
			}
			if (my_children[i].name == "wheel3") {
				this.wheels[2] = my_children[i].gameObject;
				my_wheel_smoke1 = Instantiate(wheel_smoke, wheels[2].transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
				my_wheel_smoke1.transform.parent = wheels[2].transform;
				my_wheel_smoke1_emit = my_wheel_smoke1.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;

			}
			if (my_children[i].name == "wheel4") {
				this.wheels[3] = my_children[i].gameObject;
				my_wheel_smoke2 = Instantiate(wheel_smoke, wheels[3].transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
				my_wheel_smoke2.transform.parent = wheels[3].transform;
				my_wheel_smoke2_emit = my_wheel_smoke2.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			}		
			if (my_children[i].name == "wheel1_")
				wheel1 = my_children[i].gameObject;

			if (my_children[i].name == "wheel2_")
				wheel2 = my_children[i].gameObject;			

			if (my_children[i].name == "body")
				body = my_children[i].gameObject;
			if (my_children[i].name == "cannons")
				cannon = my_children[i].gameObject;
			if (my_children[i].name == "bullet_point")
				bullet_point = my_children[i].gameObject;
			if (my_children[i].name == "mesh_for_b5")
				mesh_for_b5 = my_children[i].gameObject;
			if (my_children[i].name == "nitro_trail")
				my_nitro_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "nitro_trail2")
				my_nitro_emit2 = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "tire_smoke1")
				tire_smoke1_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "tire_smoke2")
				tire_smoke2_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "damage_ef1")
				damage_ef1_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "damage_ef2")
				damage_ef2_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "damage_ef3")
				damage_ef3_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "drive_smoke")
				drive_smoke_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
			if (my_children[i].name == "lamp_light1")
				light1 = my_children[i].GetComponent(typeof(Renderer)) as Renderer;
			if (my_children[i].name == "lamp_light2")
				light2 = my_children[i].GetComponent(typeof(Renderer)) as Renderer;

		}
		// The collider comes from the kept mesh; that mesh is looked up by the same
		// car_mesh_number used in Start.
		my_collider_obj = meshes[car_mesh_number].GetComponent<Collider>();
		mesh_for_b5_rend = mesh_for_b5.GetComponent(typeof(Renderer)) as Renderer;
		mesh_for_b5_rend.enabled = false;
		//all control point
		all_points = GameObject.FindGameObjectsWithTag("tag_control_point");
		points_count = all_points.Length;

		// Sorts control points by their own index field with a nested scan. Entry i2 gets the
		// point whose index equals i2, so indexes must run 0..points_count − 1. A missing index
		// leaves a zero entry, and the arrays hold at most 200.
		for (i2 = 0; i2 < points_count; i2++) {
			for (i = 0; i < points_count; i++) {
				curr_point_s = all_points[i].GetComponent("control_point_s") as control_point_s;
				if (curr_point_s.index == i2) {
					array_points[i2] = all_points[i].transform.position;
					rot_points[i2] = all_points[i].transform.rotation;
					//Массив коллайдеров
					control_collider[i2] = all_points[i].GetComponent(typeof(Collider)) as Collider;
				}
			}
		}

		//change mass car
		my_rigidbody.mass = 1.1f;


	}

	/// <summary>
	/// Main driving step. It reads ground and input, updates speed and q, turns the body, then
	/// moves the Rigidbody along my_rot_obj's heading. Skids, drift and landing impacts come from
	/// these steps, as do the wheel rays skidmark_control reads later in the same tick.
	/// </summary>
	public virtual void car_moving() {
		light1.material.SetColor("_TintColor", new Color(1, 1, 1, light_alpha));
		light2.material.SetColor("_TintColor", new Color(1, 1, 1, light_alpha));
		difference_angle = Quaternion.Angle(Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0), Quaternion.Euler(0, my_rot_obj.transform.rotation.eulerAngles.y, 0));
		tire_smoke1_emit.emit = false;
		tire_smoke2_emit.emit = false;
		// Cast from one unit ahead of the centre straight down along the car, 1 unit long; its
		// result decides whether the car is airborne.
		ray_down = my_ray(transform.position + transform.forward, -transform.up, 1);
		if (ray_down.collider == null) {
			// Each airborne tick adds 0.15 until grave reaches 4 or more (about 27 ticks, ending
			// at 4.05). That value × koeef_speed is added to the downward velocity every airborne
			// tick, so falls speed up.
			if (grave < 4)
				grave += 0.15f;
			my_rigidbody.velocity = my_rigidbody.velocity + new Vector3(0, -grave * koeef_speed, 0);
			if (shake_after_air < 40)
				shake_after_air += 1;


		} else {
			grave = 0;
			// A landing after more than 30 airborne ticks shakes the camera and costs speed. For
			// 40 ticks with hydraulics 2: 40 / 150 / 2 ≈ 0.133.
			if (shake_after_air > 30) {	
				my_controller_s.SendMessage("cam_quake", new Vector3(shake_after_air / 100, 0.01f, 40));
				speed -= shake_after_air / 150 / hydraulics;
				if (speed < 0)
					speed = 0;
				GameObject my_fallen_smoke = Instantiate(fallen_smoke, transform.position, transform.rotation) as GameObject;
				my_fallen_smoke.transform.parent = transform;
				my_sound_fall_obj = Instantiate(sound_fall, transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
				my_sound_fall = my_sound_fall_obj.GetComponent(typeof(AudioSource)) as AudioSource;
				my_sound_fall.volume = sound_value;
				my_sound_fall.transform.parent = transform;
				Destroy(my_sound_fall_obj, 2);
			}
			shake_after_air = 0;
			if (speed > 0.3f) {
				if (Input.GetKey("a") || Input.GetKey("d") || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Mouse X") > 0.001f || Input.GetAxis("Mouse X") < -0.001f) {
					tire_smoke1_emit.emit = true;
					tire_smoke2_emit.emit = true;
				}
			}
		}
		input_turn = 0;
		input_accel = 0;

		// Holding accelerate brightens the lamps, with a lower limit for model 3. Speed rises by
		// the full acceleration below 0.2 and by a quarter of it above, and never past max_speed
		// in one step.
		if ((Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Mouse Y") < -0.001f) && finish == 0) {
			if (car_mesh_number == 3) {
				if (light_alpha < 0.7f)
					light_alpha += 0.05f;
			} else {
				if (light_alpha < 1)
					light_alpha += 0.05f;
			}
			// start_smoke turns on when accelerating from at most 0.1 speed and turns off once
			// above 0.3, so wheel smoke shows only while pulling away.
			if (speed <= 0.1f)
				start_smoke = 1;
			if (speed > 0.3f && start_smoke == 1)
				start_smoke = 0;
			if (speed < 0.2f) {
				if (speed < max_speed)
					speed += acceleration;
			} else {
				if (speed < max_speed)
					speed += (acceleration * 0.25f);
			}
			input_accel = 1;
			// After more than 50 ticks of straight acceleration, add_speed grows by 0.00015 per
			// tick while speed + add_speed stays under 1.2.
			if (down_sprint > 50) {
				if (speed + add_speed < 1.2f)
					add_speed += 0.00015f;
			}
		} else {
			if (light_alpha > 0)
				light_alpha -= 0.01f;
			down_sprint = 0;
			start_smoke = 0;
		}
		if (start_smoke == 1) {
			my_wheel_smoke1_emit.emit = true;
			my_wheel_smoke2_emit.emit = true;
		} else {
			my_wheel_smoke1_emit.emit = false;
			my_wheel_smoke2_emit.emit = false;
		}

		if ((Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Mouse Y") > 0.001f) && finish == 0) {
			down_sprint = 0;
			// Braking reduces speed by 0.005 per tick down to about −0.2, so the car reverses.
			if (speed > -0.2f)
				speed -= 0.005f;
			// The reverse sound plays once as speed crosses into (−0.05, 0). one_sound_back
			// re-arms once speed leaves that range.
			if (speed < 0 && speed > -0.05f) {	
				if (one_sound_back == 0) {
					one_sound_back = 1;
					my_sound_back_obj = Instantiate(sound_back, transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
					my_sound_back = my_sound_back_obj.GetComponent(typeof(AudioSource)) as AudioSource;
					my_sound_back.transform.parent = transform;
					my_sound_back.volume = sound_value;
					Destroy(my_sound_back_obj, 5);
				}
			} else
				one_sound_back = 0;
		} else {
			// Without brake input, reverse speed returns toward 0 by 0.005 per tick and stops
			// exactly at 0.
			if (speed < 0) {
				speed += 0.005f;
				if (speed > 0)
					speed = 0;
			}
		}


		float curr_turn_speed;
		// Turning slows as speed rises. With turn_speed 0.2275 and skid_balance 0.0538, at speed
		// 1.2: 0.2275 / (1.2 × 0.462) ≈ 0.41 degrees per tick. Slower speeds hit the 0.5 cap.
		// Standing still or reversing uses twice turn_speed.
		if(speed>0) curr_turn_speed = turn_speed/(speed*(1-(skid_balance*10)));
		else curr_turn_speed=turn_speed*2;

		if(curr_turn_speed > 0.5f) curr_turn_speed=0.5f;
		if (Input.GetKey("a") || Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis("Mouse X") < -0.001f) {
			if (grave == 0) {
				// Mouse steering scales by ten times the axis size, so a mouse move of 0.05 gives
				// half the keyboard rate. Turning only happens when grave is 0, so there is no
				// steering in the air.
				if (Input.GetAxis("Mouse X") < -0.001f)
					q += curr_turn_speed * (Mathf.Abs(Input.GetAxis("Mouse X")) * 10);
				else
					q += curr_turn_speed;
			}
			input_turn = 1;
			down_sprint = 0;
		}
		if (Input.GetKey("d") || Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Mouse X") > 0.001f) {
			if (grave == 0) {
				if (Input.GetAxis("Mouse X") > 0.001f)
					q -= (curr_turn_speed * (Mathf.Abs(Input.GetAxis("Mouse X")) * 10));
				else
					q -= curr_turn_speed;
			}
			input_turn = 1;
			down_sprint = 0;
		}
		// Without turn input q loses a tenth per tick, so 30 drops to 27 and then 24.3.
		if (input_turn == 0) {
			q -= q / 10;
		}
		// Coasting drag is 0.0007 per tick above 0.05 speed and only 0.00005 below, so the car
		// rolls a long way at low speed before stopping.
		if (input_accel == 0) {
			if (speed > 0) {
				if (speed > 0.05f) {
					if (speed > 0)
						speed -= 0.0007f;
				} else {
					if (speed > 0)
						speed -= 0.00005f;
				}
				if (speed < 0)
					speed = 0;
			}
		}

		//rotations ... 
		if (speed != 0) {

			// Yaw change per tick is q / 30 degrees, with the sign reversed. Below 0.1 speed it is
			// also multiplied by speed × 3. At q = 30 and speed 0.05 that gives −0.15 degrees.
			// Negative speed flips the sign, so steering reverses when backing up.
			max_rot = -q / 30;

			if (speed < 0.1f)
				max_rot *= speed * 3;

			if (car_mesh_number == 4) {
				wheel1_ray = my_ray(wheels[0].transform.position, -transform.up, 1.3f);
				wheel2_ray = my_ray(wheels[1].transform.position, -transform.up, 1.3f);
			} else {
				wheel1_ray = my_ray(wheels[0].transform.position, -transform.up, 0.8f);
				wheel2_ray = my_ray(wheels[1].transform.position, -transform.up, 0.8f);
			}
			// The body turns only while at least one front wheel ray reaches something.
			if (wheel1_ray.collider != null || wheel2_ray.collider != null) {
				transform.Rotate(0, max_rot, 0);
			}

		}
		// Road under the car ends any stuck count and shows the renderers again if a blink left
		// them hidden.
		if (ray_down.collider != null && ray_down.collider.name == "road") {
			if (car_reset_time > 0) {
				car_reset_time = 0;
				for (i = 0; i < my_renderer.Length; i++) {
					if (my_renderer[i].name != "mesh_for_b5")
						(my_renderer[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				}
			}
		}
		// add_speed is added only for this move and taken off again below, so the boost never
		// builds up in speed. The 1.2 cap applies to the boosted value.
		speed+= add_speed;
		if(speed > 1.2f) speed=1.2f;

		// The car moves along my_rot_obj's heading plus the sideways push, using MovePosition so
		// the Rigidbody still collides.
		Vector3 move_forward = my_rot_obj.transform.forward * speed;
		move_forward += transform.right * side_speed;
		my_rigidbody.MovePosition(transform.position + move_forward);
		my_rot_obj.transform.position = transform.position;

		side_speed -= side_speed / 10;

		// The travel heading follows the body's yaw by skid_balance / speed of the gap per tick.
		// With skid_balance 0.054 at speed 0.9 that is 6%, which makes the car slide. At speed
		// 0.05 the value exceeds 1 and Lerp clamps it, so the heading snaps to the body.
		if (speed > 0) my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation,  skid_balance / speed);	
		else my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation,  0.5f);	

		// Only the yaw is kept, so pitch and roll of the body never tilt the travel direction.
		my_rot_obj.transform.rotation = Quaternion.Euler(0, my_rot_obj.transform.rotation.eulerAngles.y, 0);

		speed -= add_speed;
		

		// Speed above max_speed, for example after nitro ends, drops by a thirtieth of the excess
		// per tick. At 1.1 against 0.94 that is about 0.0053.
		if(speed>max_speed) speed-=(speed-max_speed)/30;
		if (down_sprint < 100)
			down_sprint += 1;

		if (down_sprint < 50) 
			add_speed-=add_speed/20;
		if(speed > 0.3f)
			drive_smoke_emit.emit = true;
		else
			drive_smoke_emit.emit = false;

		// lap_completed_event sets create_barrels to 1. Two ticks later, at count 3, a new barrel
		// set is spawned from the prefab's own position, after the old set's deferred Destroy has
		// taken effect.
		if (create_barrels > 0) {
			create_barrels += 1;
			if (create_barrels == 3) {
				create_barrels = 0;
				my_barrels_set = Instantiate(barrels_set, barrels_set.transform.position, barrels_set.transform.rotation) as GameObject;
			}
		}
		if (start_sound_collision < 100)
			start_sound_collision += 1;
	}

	/// <summary>
	/// Runs every tick, even before the race. A live car gets a chase camera that zooms with speed,
	/// pulls in while braking and stays clear of obstacles. After destruction the camera rises and
	/// looks at the wreck.
	/// </summary>
	public virtual void camera_control() {
		if (destroy_time == 0) {
			my_camera.transform.position = transform.position;
			// Aim is 10 degrees down at the car's yaw, with roll q / 5 × speed, and the camera
			// blends 5% of the way there each tick.
			rot = Quaternion.Euler(10, transform.rotation.eulerAngles.y, (q / 5) * speed);


			my_camera.transform.rotation = Quaternion.Lerp(my_camera.transform.rotation, rot, 0.05f);
			// add_cam_speed follows speed / 2 in steps of 0.01, so the distance 6 + 2 ×
			// add_cam_speed changes smoothly. At speed 0.9 it settles near 6.9.
			if (add_cam_speed < speed / 2)
				add_cam_speed += 0.01f;
			if (add_cam_speed > speed / 2)
				add_cam_speed -= 0.01f;

			dist_from_car = 6 + (2 * add_cam_speed);

			dist_from_car -= slow_speed;
			// While braking at forward speed, slow_speed grows by 0.03 per tick up to 2 and moves
			// the camera closer. Otherwise it shrinks back.
			if (Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Mouse Y") > 0.001f) {
				if (speed > 0) {
					if (slow_speed < 2)
						slow_speed += 0.03f;
				} else {
					if (slow_speed > 0)
						slow_speed -= 0.03f;
				}
			} else {
				if (slow_speed > 0)
					slow_speed -= 0.03f;
			}


			// Moving backward in the camera's own space, which is pitched 10 degrees down, puts it
			// behind and above the car.
			my_camera.transform.Translate(Vector3.forward * (-dist_from_car));

			camera_ray = my_ray(transform.position, my_camera.transform.position - transform.position, Vector3.Distance(transform.position, my_camera.transform.position));
			// If the line from car to camera hits a collider whose parent is neither an enemy nor
			// the player car, the camera is placed at the hit distance so it stays in front of the
			// obstacle. Colliders without a parent are ignored.
			if (camera_ray.collider != null && camera_ray.collider.transform.parent != null && camera_ray.collider.transform.parent.tag != "tag_enemy" && camera_ray.collider.transform.parent.name != "player_car") {
				my_camera.transform.position = transform.position;
				curr_dist_cam = Vector3.Distance(transform.position, camera_ray.point);
				my_camera.transform.Translate(Vector3.forward * -curr_dist_cam);		
			}
			my_camera.transform.position += new Vector3(0, 1 + cam_up, 0);
			
			// View 1 places the camera 2 units above the car, turned with it, and replaces the
			// chase position entirely.
			if (camera_view == 1) {
				my_camera.transform.position = transform.position + new Vector3(0, 2, 0);
				my_camera.transform.rotation = transform.rotation;
			}
		} else {
			// Rises 0.1 units per tick and turns toward the end object that hp_control spawned.
			float new_cam_up = my_camera.transform.position.y + 0.1f;
			my_camera.transform.position = new Vector3(my_camera.transform.position.x, new_cam_up, my_camera.transform.position.z);
			rot = Quaternion.LookRotation(end_s.transform.position - my_camera.transform.position);
			my_camera.transform.rotation = Quaternion.Lerp(my_camera.transform.rotation, rot, 0.05f);

		}

	}

	/// <summary>
	/// Advances the lap checkpoint. A point counts when its collider is among the triggers touched
	/// since the last call, or, for point 0, when the finish was touched. The trigger list and
	/// finish flag are cleared on every call, so only contacts from the latest physics steps count.
	/// </summary>
	public virtual void points_verefy() {
		if (current_point != 0) {
			// Only the next expected point is checked, so points must be passed in index order.
			for (i = 0; i < 10; i++) {
				if (all_trigger[i] == control_collider[current_point])
					close_to_point = 1;
			}
		} else {
			if (coll_with_finish == 1 && finish == 0) {
				close_to_point = 1;
				lap_completed_event();
			}
		}
		//коллайдер на срабатывание
		

		trigger_count = 0;
		for (i = 0; i < 10; i++) {
			all_trigger[i] = null;
		}
		coll_with_finish = 0;
		if (close_to_point == 1) {		
			close_to_point = 0;
			passed_point += 1;
			
			// The respawn spot becomes the point just passed, before current_point moves on.
			save_point = array_points[current_point];
			save_point_rot = rot_points[current_point];

			current_point += 1;
			
			// After the last point the target wraps to 0, the finish, so the next lap completes
			// through coll_with_finish.
			if (current_point == points_count)		
				current_point = 0;			

			
		}
	}

	/// <summary>
	/// Records each distinct trigger being touched, up to the 10 slots of all_trigger, plus a flag
	/// for the trigger named finish. points_verefy reads and clears both.
	/// </summary>
	public virtual void OnTriggerStay(Collider other) {
		if (other.name == "tr_test")
			print(UnityEngine.Random.value);
		if (other.name == "finish")
			coll_with_finish = 1;
		in_array = 0;
		for (i = 0; i < 10; i++) {
			if (all_trigger[i] == other)
				in_array = 1;
		}
		if (in_array == 0) {
			all_trigger[trigger_count] = other;
			trigger_count += 1;
		}
	}

	/// <summary>
	/// Targeting and firing. It finds enemies with a clear line to the player that are also inside
	/// the camera view, takes the nearest as closed_enemy, turns the cannon toward it, and fires
	/// the current volley on the start_shot tick counts. It also runs the shock spin.
	/// </summary>
	public virtual void shot_system() {
		for (i = 0; i < forward_count; i++) enemy_in_close[i] = null;
		closed_enemy = null;
		forward_count = 0;
		on_screen_count=0;
		enemy_dist = 100000;
		for (i = 0; i < total_enemy; i++) {
			// Each ray goes from the enemy toward the player, up to 100 units. The enemy counts as
			// having a clear line only if the first thing hit belongs to the Rigidbody named
			// player_car.
			ray_to_enemy[i] = my_ray(enemy_s[i].transform.position, (transform.position - enemy_s[i].transform.position), 100);
			if (ray_to_enemy[i].rigidbody != null && ray_to_enemy[i].rigidbody.name == "player_car") {
				enemy_in_close[forward_count] = enemy_s[i];
				forward_count++;
			}
		}
		for (i = 0; i < forward_count; i++) {
			Vector3 screen_pos ;
			screen_pos=my_camera.GetComponent<Camera>().WorldToViewportPoint(enemy_in_close[i].transform.position);
			// Viewport x and y must be strictly inside 0..1 and z positive, so enemies behind the
			// camera are dropped. The stored screen position flips y because GUI coordinates start
			// at the top.
			if (screen_pos.x > 0 && screen_pos.x < 1 && screen_pos.y > 0 && screen_pos.y < 1 && screen_pos.z > 0) {
				enemy_on_screen[on_screen_count] = enemy_in_close[i];
				enemy_on_screen[on_screen_count].my_2d_pos.x = (screen_pos.x * Screen.width);
				enemy_on_screen[on_screen_count].my_2d_pos.y = (Screen.height - (screen_pos.y * Screen.height));
				on_screen_count++;
				
			}		
		}
		for (i = 0; i < on_screen_count; i++) {
			curr_dist = Vector3.Distance(transform.position, enemy_on_screen[i].transform.position);
			if (curr_dist < enemy_dist) {
				enemy_dist = curr_dist;
				closed_enemy = enemy_on_screen[i];
			}
			
		}	
		if (closed_enemy != null) {
			aim_rot += 4;
			// The cannon turns 10% of the way toward the target per tick, then its x rotation is
			// set to 0 so it only yaws and rolls.
			cannon_rot = Quaternion.LookRotation(closed_enemy.transform.position - cannon.transform.position);
			cannon.transform.rotation = Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.1f);
			cannon.transform.rotation = Quaternion.Euler(0, cannon.transform.rotation.eulerAngles.y, cannon.transform.rotation.eulerAngles.z);
		} else {
			cannon.transform.localRotation = Quaternion.Lerp(cannon.transform.localRotation, Quaternion.Euler(0, 0, 0), 0.04f);
		}
		
		

		if (start_shot > 0) {
			start_shot += 1;
			// If the target is lost mid-volley, start_shot goes back to 0 and the remaining
			// bullets are not fired. The shot charge was already spent in Update.
			if (closed_enemy != null) {
				// Model 0 fires three bullets at counts 2, 7 and 13, offset right, centre and
				// left, and is ready again at 20.
				if (car_mesh_number == 0) {
					if (start_shot == 2) {
						GameObject my_muz = Instantiate(bullets_flash[0], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_muz.transform.parent = bullet_point.transform;	
						my_bullet = Instantiate(bullets[0], bullet_point.transform.position + (bullet_point.transform.right * 0.25f), cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
		
						my_sound_weapon = Instantiate(sound_weapon[0], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}

					if (start_shot == 7) {
						my_bullet = Instantiate(bullets[0], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[0], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 13) {
						my_bullet = Instantiate(bullets[0], bullet_point.transform.position + (bullet_point.transform.right * -0.25f), cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[0], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 1);
					}
					if (start_shot == 20)
						start_shot = 0;
				}
				// Model 1 fires one bullet at count 2 and is ready again at 5.
				if (car_mesh_number == 1) {
					if (start_shot == 2) {
						GameObject my_muz = Instantiate(bullets_flash[1], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_muz.transform.parent = bullet_point.transform;	
						my_bullet = Instantiate(bullets[1], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[1], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}

					if (start_shot == 5)
						start_shot = 0;
				}
				// Model 2 fires at counts 2, 12 and 22, each with a muzzle flash, and resets at
				// 30.
				if (car_mesh_number == 2) {
					if (start_shot == 2 || start_shot == 12 || start_shot == 22) {
						my_bullet = Instantiate(bullets[2], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						GameObject my_muz = Instantiate(bullets_flash[2], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_muz.transform.parent = bullet_point.transform;	
						my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[2], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 30)
						start_shot = 0;
				}

				// Model 3 fires at counts 2, 20 and 40, offset right, centre and left by 0.3, and
				// resets at 50.
				if (car_mesh_number == 3) {
					if (start_shot == 2) {
						my_bullet = Instantiate(bullets[3], bullet_point.transform.position + (bullet_point.transform.right * 0.3f), cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						GameObject my_muz = Instantiate(bullets_flash[3], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_muz.transform.parent = bullet_point.transform;	
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[3], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 20) {
						my_bullet = Instantiate(bullets[3], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						GameObject my_muz = Instantiate(bullets_flash[3], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_muz.transform.parent = bullet_point.transform;	
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[3], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}

					if (start_shot == 40) {
						my_bullet = Instantiate(bullets[3], bullet_point.transform.position + (bullet_point.transform.right * -0.3f), cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						GameObject my_muz = Instantiate(bullets_flash[3], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_muz.transform.parent = bullet_point.transform;	
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[3], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 50)
						start_shot = 0;
				}


				// Model 4 fires one bullet at count 2 and resets at 25.
				if (car_mesh_number == 4) {
					if (start_shot == 2) {
						my_bullet = Instantiate(bullets[4], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", this.gameObject.name);
						GameObject my_muz = Instantiate(bullets_flash[4], bullet_point.transform.position, cannon.transform.rotation) as GameObject;
						my_muz.transform.parent = bullet_point.transform;	
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20));
						my_sound_weapon = Instantiate(sound_weapon[4], transform.position, transform.rotation) as GameObject;
						my_sound_weapon.transform.parent = transform;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						Destroy(my_sound_weapon, 2);
					}
					if (start_shot == 25)
						start_shot = 0;
				}
			} else
				start_shot = 0;
			
			
		}
		// Each shock tick jitters the overlay texture offset by up to ±0.3 and spins the car by
		// shock_time / 200 degrees. Starting from 150 that adds up to about 56 degrees in the
		// chosen direction.
		if (shock_time > 0) {
			shock_time -= 1;
			mesh_for_b5_rend.material.mainTextureOffset -= new Vector2(0.3f, 0.3f);
			mesh_for_b5_rend.material.mainTextureOffset += new Vector2(UnityEngine.Random.value * 0.6f, UnityEngine.Random.value * 0.6f);
			if (shock_time == 0)
				mesh_for_b5_rend.enabled = false;
			if (shock_turn == 1)
				transform.Rotate(0, shock_time / 200, 0);
			else
				transform.Rotate(0, -shock_time / 200, 0);
		}
	}

	/// <summary>
	/// Key presses are read here, per frame, because GetKeyDown is only reliable in Update. Firing
	/// spends one shot and starts a volley only when no volley is running, a target exists and
	/// nothing tagged tag_options exists.
	/// </summary>
	public virtual void Update() {
		if (allow_weapon == 1 && shot != 0 && closed_enemy != null) {
			if (Input.GetKeyDown("space") || Input.GetKeyDown("joystick 1 button 2")) {
				if (finish == 0 && GameObject.FindGameObjectsWithTag("tag_options").Length == 0) {
					if (start_shot == 0) {
						shot--;
						start_shot++;
					}
				}
			}
		}
		// C switches between view 0 and 1 and saves the choice, which Start reads back.
		if (Input.GetKeyDown(KeyCode.C) && GameObject.FindGameObjectsWithTag("tag_options").Length == 0) {
			if (PlayerPrefs.GetInt("camera_view") == 0) {
				PlayerPrefs.SetInt("camera_view", 1);
				camera_view = 1;
			} else {
				camera_view = 0;
				PlayerPrefs.SetInt("camera_view", 0);
			}
		}	

	}

	/// <summary>
	/// Draws the spinning aim marker at the target's stored screen position. RotateAroundPivot
	/// changes GUI.matrix, so the matrix is reset after drawing to leave other GUI unrotated.
	/// </summary>
	public virtual void OnGUI() {
		if (allow_weapon == 1 && was_finish == 0) {
			if (shot > 0 && closed_enemy != null)
				GUIUtility.RotateAroundPivot(aim_rot, new Vector2(closed_enemy.my_2d_pos.x, closed_enemy.my_2d_pos.y));
			if (shot > 0 && closed_enemy != null) {
				GUI.DrawTexture(new Rect(closed_enemy.my_2d_pos.x - (aim_width / 2), closed_enemy.my_2d_pos.y - (aim_height / 2), aim_width, aim_height), aim_image);	
				GUI.matrix = Matrix4x4.identity;
			}			
		}

	}

	/// <summary>
	/// Damage taken from other objects, divided by armor. With armor 3, hp_down(0.3) removes 0.1 of
	/// the full hp of 1.
	/// </summary>
	public virtual void hp_down(float hp_down_value) {
		hp_down_value /= armor;
		hp -= hp_down_value;
	}

	/// <summary>
	/// Starts a 150-tick shock: a sound, the visible overlay, and a random spin direction that
	/// shot_system applies while shock_time counts down.
	/// </summary>
	public virtual void bullet5_shock() {
		my_sound_shocker_ef = Instantiate(sound_shocker_ef, transform.position, Quaternion.identity) as GameObject;
		my_sound_shocker_ef.transform.parent = transform;
		(my_sound_shocker_ef.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
		Destroy(my_sound_shocker_ef, 6);
		shock_time = 150;
		mesh_for_b5_rend.enabled = true;
		if(UnityEngine.Random.value>0.5f)
			shock_turn=1;
		else
			shock_turn=2;
	}

	/// <summary>
	/// Lays skid trails while steering above 0.3 speed with both front wheel rays on road. When the
	/// conditions end, the trails are unparented so they stay on the track.
	/// </summary>
	public virtual void skidmark_control() {
		if (speed > 0.3f) {
			if (Input.GetKey("a") || Input.GetKey("d") || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Mouse X") > 0.001f || Input.GetAxis("Mouse X") < -0.001f) {
				// skid_create keeps each skid to one pair of trails; a new pair starts only after
				// the previous one was released.
				if (wheel1_ray.collider != null && wheel2_ray.collider != null && wheel1_ray.collider.name == "road" && wheel2_ray.collider.name == "road") {
					if (skid_create == 0) {
						skid_create = 1;
						my_skid_trail = Instantiate(skid_trail, my_skidmarks_point1.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
						my_skid_trail.transform.parent = my_skidmarks_point1.transform;
						my_skid_trail2 = Instantiate(skid_trail, my_skidmarks_point2.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
						my_skid_trail2.transform.parent = my_skidmarks_point2.transform;
					}
				}
			} else {
				if (skid_create == 1) {
					skid_create = 0;
					if (my_skid_trail != null)
						my_skid_trail.transform.parent = null;
					if (my_skid_trail2 != null)
						my_skid_trail2.transform.parent = null;
				}
			}
		} else {
			if (skid_create == 1) {
				skid_create = 0;
				if (my_skid_trail != null)
					my_skid_trail.transform.parent = null;
				if (my_skid_trail2 != null)
					my_skid_trail2.transform.parent = null;
			}
		}
		// Leaving the road with either front wheel also releases the trails, even while still
		// steering. The wheel rays are those car_moving cast this tick.
		allow_skid = 0;
		if (wheel1_ray.collider != null && wheel2_ray.collider != null)
			if(wheel1_ray.collider.name == "road" && wheel2_ray.collider.name == "road")
				allow_skid=1;

		if (allow_skid == 0 && skid_create == 1) {
			skid_create = 0;
			if (my_skid_trail != null)
				my_skid_trail.transform.parent = null;
			if (my_skid_trail2 != null)
				my_skid_trail2.transform.parent = null;
		}
	}

	/// <summary>
	/// Nitro boost and the per-tick source of acceleration and max_speed. A press spends one charge
	/// only when not finished, not mid-reset and not already boosting, and the boost lasts 300
	/// ticks.
	/// </summary>
	public virtual void nitro_control() {
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey("joystick 1 button 1")) {
			if (finish == 0 && car_reset_time < 50 && nitro_count > 0 && nitro_time == 0) {
				nitro_count -= 1;
				nitro_time = nitro_max_time;
				my_sound_nitro_obj = Instantiate(sound_nitro, transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
				my_sound_nitro = my_sound_nitro_obj.GetComponent(typeof(AudioSource)) as AudioSource;
				my_sound_nitro.transform.parent = transform;
				my_sound_nitro.volume = sound_value;
				Destroy(my_sound_nitro_obj, 5);
			}
		}
		if (nitro_time > 0) {
			nitro_time -= 1;
			// During nitro, acceleration doubles and max_speed rises 20% above base. Afterwards
			// max_speed returns to base and car_moving bleeds off the excess speed.
			acceleration = max_acceleration * 2;
			max_speed = base_max_speed * 1.2f;
			if (my_nitro_emit != null)
				my_nitro_emit.emit = true;
			if (my_nitro_emit2 != null)
				my_nitro_emit2.emit = true;
		} else {
			acceleration = max_acceleration;
			max_speed = base_max_speed;
			if (my_nitro_emit != null)
				my_nitro_emit.emit = false;
			if (my_nitro_emit2 != null)
				my_nitro_emit2.emit = false;
		}
		// Blur turns on once when nitro actually pushes speed above base. In every other tick
		// blur_off is sent.
		if (speed > base_max_speed && nitro_time > 0) {
			if (one_nitro_ef == 0) {
				one_nitro_ef = 1;
				GameObject.Find("real_camera").SendMessage("blur_on");
			}
		} else {
			one_nitro_ef = 0;
			GameObject.Find("real_camera").SendMessage("blur_off");
		}
	}

	/// <summary>
	/// Runs every tick. The first tick with hp at or below 0 plays the explosion, spawns the end
	/// object with the same model number, drops the car to y = −1000 and saves a death count.
	/// destroy_time keeps this from repeating until a respawn clears it.
	/// </summary>
	public virtual void hp_control() {
		if (hp <= 0 && destroy_time == 0) {
			was_exp = 1;
			my_sound_car_exp = Instantiate(sound_car_exp, transform.position, transform.rotation) as GameObject;
			(my_sound_car_exp.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
			Destroy(my_sound_car_exp, 3);
			Instantiate(big_exp, transform.position, transform.rotation);
			end_s = (Instantiate(end, transform.position, transform.rotation) as GameObject).GetComponent("player_car_end_s") as player_car_end_s;
			end_s.car_mesh_number = car_mesh_number;
			transform.position = new Vector3(transform.position.x, -1000, transform.position.z);
			destroy_time = 1;
			PlayerPrefs.SetInt("gc_death", PlayerPrefs.GetInt("gc_death") + 1);
		}
	}

	/// <summary>
	/// Damage smoke: each emitter turns on below its threshold (0.4, 0.25, 0.1) and all turn off
	/// only at 0.5 or more. Between those values the emitters keep their last state.
	/// </summary>
	public virtual void damage_ef() {
		if (damage_rel < 10)
			damage_rel += 1;
		if (hp < 0.4f)
			damage_ef1_emit.emit = true;
		if (hp < 0.25f)
			damage_ef2_emit.emit = true;
		if (hp < 0.1f)
			damage_ef3_emit.emit = true;

		if (hp >= 0.5f) {
			damage_ef1_emit.emit = false;
			damage_ef2_emit.emit = false;
			damage_ef3_emit.emit = false;
		}
	}

	/// <summary>
	/// Called at the start signal. A good start needs accelerate held and first_speed short of the
	/// cap, since holding too long pins first_speed at base_max_speed. Passing 70% of base adds a
	/// second bonus, which sets allow_speed_ef.
	/// </summary>
	public virtual void start_race_now() {
		start_race = 1;
		GameObject.Find("sound_engine").SendMessage("play_engine_start");

		if ((Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Mouse Y") < -0.001f) && finish == 0) {
			// With base_max_speed 0.937, first_speed passes 0.656 after about 66 held ticks and
			// reaches the cap after about 94.
			if (first_speed != base_max_speed) {
				speed = first_speed;
				if (language == "eng")
					gui_s.SendMessage("set_fast_text", "GOOD START!");
				else
					gui_s.SendMessage("set_fast_text", "ХОРОШИЙ СТАРТ!");
				add_bonus();
				if (speed > base_max_speed * 0.7f) {
					allow_speed_ef = 1;
					add_bonus();
				}
			} else {
				if (language == "eng")
					gui_s.SendMessage("set_fast_text", "BAD START!");
				else
					gui_s.SendMessage("set_fast_text", "ПЛОХОЙ СТАРТ!");
			}
		} else {
			if (language == "eng")
				gui_s.SendMessage("set_fast_text", "BAD START!");
			else
				gui_s.SendMessage("set_fast_text", "ПЛОХОЙ СТАРТ!");
		}
	}

	/// <summary>
	/// Pre-start revving: holding accelerate raises first_speed by 0.01 per tick, with smoke,
	/// camera shake and rear wheel spin. Releasing it lowers first_speed by 0.005 per tick.
	/// first_speed stays within 0..base_max_speed.
	/// </summary>
	public virtual void first_speed_mode() {
		light1.material.SetColor("_TintColor", new Color(1, 1, 1, light_alpha));
		light2.material.SetColor("_TintColor", new Color(1, 1, 1, light_alpha));
		if (Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Mouse Y") < -0.001f) {
			if (finish == 0) {
				first_speed += 0.01f;
				my_wheel_smoke1_emit.emit = true;
				my_wheel_smoke2_emit.emit = true;
				tire_smoke1_emit.emit = true;
				tire_smoke2_emit.emit = true;
				my_controller_s.SendMessage("cam_quake", new Vector3(0.03f, 0.001f, 3));
				wheels[2].transform.Rotate(first_speed * 10, 0, 0);
				wheels[3].transform.Rotate(first_speed * 10, 0, 0);
				if (light_alpha < 1)
					light_alpha += 0.05f;
			} else {
				first_speed -= 0.005f;
				my_wheel_smoke1_emit.emit = false;
				my_wheel_smoke2_emit.emit = false;	
				tire_smoke1_emit.emit = false;
				tire_smoke2_emit.emit = false;
				if (light_alpha > 0)
					light_alpha -= 0.05f;
			}
		} else {
			first_speed -= 0.005f;
			my_wheel_smoke1_emit.emit = false;
			my_wheel_smoke2_emit.emit = false;	
			tire_smoke1_emit.emit = false;
			tire_smoke2_emit.emit = false;	
			if (light_alpha > 0)
				light_alpha -= 0.05f;
		}
		if (first_speed < 0)
			first_speed = 0;
		if (first_speed > base_max_speed)
			first_speed = base_max_speed;

	}

	public virtual void finish_now() {
		finish = 1;
	}

	/// <summary>
	/// Each award adds bonus_value, 200, to bonus.
	/// </summary>
	public virtual void add_bonus() {
		bonus += bonus_value;
	}

	/// <summary>
	/// Called by points_verefy when the finish is crossed. SendMessage runs add_lap at once, so the
	/// barrel check above it sees the old curr_lap and the checks below see the new one.
	/// </summary>
	public virtual void lap_completed_event() {
		// On every crossing after the first, the old barrel set is removed; car_moving spawns a
		// new one two ticks later.
		if (gui_s.curr_lap != 0) {
			Destroy(GameObject.FindGameObjectWithTag("tag_barrel_set"));
			create_barrels = 1;
		}
		GameObject.Find("gui").SendMessage("add_lap");
		
		// Leader bonus applies when the gui's first place matches driver_name, so the name set in
		// Start must match what the gui stores.
		if (gui_s.places[0] == driver_name && gui_s.curr_lap!=0) {
			
			if(gui_s.curr_lap <= gui_s.max_lap) {
				if (language == "eng")
					gui_s.SendMessage("set_fast_text", "LEADER BONUS!"); else
					gui_s.SendMessage("set_fast_text", "ЛИДЕР БОНУС!"); 
			}
			add_bonus();
		}
		if (my_controller_s.need_laps != 1 && gui_s.curr_lap == gui_s.max_lap) {
			if (language == "eng")
				gui_s.SendMessage("set_fast_text", "LAST LAP!"); else
				gui_s.SendMessage("set_fast_text", "ПОСЛЕДНИЙ КРУГ!"); 
		}

		// Shots and nitro charges are refilled to the upgrade level capped at 5. Counts already
		// above 5 are left as they are.
		if (shot <= 5) {
			if (lvl_weapon >= 5)
				shot = 5;
			else
				shot = lvl_weapon;
		}
		if (nitro_count <= 5) {
			if (lvl_nitro >= 5)
				nitro_count = 5;
			else
				nitro_count = lvl_nitro;
		}
		// Every ramp is re-armed so it can give its jump boost again this lap.
		for (i = 0; i < all_tramplines.Length; i++) {
			all_tramplines[i].SendMessage("set_allow_jump");
		}
	}

	/// <summary>
	/// Rereads the saved volume; only sounds spawned after this call use the new value.
	/// </summary>
	public virtual void refresh_volume() {
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
	}

	/// <summary>
	/// Two rays, 1.5 units to each side and 2 up, look 7 units ahead. Any hit caps speed at 0.6.
	/// </summary>
	public virtual void down_speed_collider() {
		corner_ray1 = my_ray(transform.position - (transform.right * 1.5f) + (transform.up * 2), transform.forward, 7);
		corner_ray2 = my_ray(transform.position + (transform.right * 1.5f) + (transform.up * 2), transform.forward, 7);
		if (corner_ray1.collider != null || corner_ray2.collider != null) {
			if (speed > 0.6f)
				speed = 0.6f;
		}


	}

}
