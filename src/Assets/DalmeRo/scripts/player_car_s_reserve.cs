/*
 * Runs the player's car for a race. Start reads the chosen car and upgrade levels from PlayerPrefs
 * and scales the handling stats from them. FixedUpdate calls car_init once on its second call,
 * which finds child parts by name and orders the track checkpoints by index. Until start_race_now
 * sets start_race, first_speed_mode charges a launch speed; after that, each physics step runs
 * driving, checkpoint tracking, skidmarks, nitro, reset, damage effects, targeting and firing in a
 * fixed order. The collision and trigger callbacks set flags and lists that the next FixedUpdate
 * reads and clears, while Update and OnGUI handle the fire key and the aiming reticle.
 */
using System;
using UnityEngine;

[Serializable]
public class player_car_s_reserve : MonoBehaviour
{
	/// <summary>
	/// Shared loop counter used by most methods. A loop over i must not call another method that
	/// also loops on i, or its counter is overwritten.
	/// </summary>
	private int i;

	private int i2;

	[Header(">>>>>---GAMEPLAYER VARIABLES")]
	public string driver_name;

	public int car_mesh_number;

	public float max_speed;

	/// <summary>
	/// Set on every race step by nitro_control from max_acceleration, and doubled while nitro runs.
	/// It stays 0 until nitro_control has run once, so car_moving adds nothing on the first race
	/// step.
	/// </summary>
	private float acceleration;

	public float max_acceleration;

	private Component[] my_children;

	private Component[] my_renderer;

	/// <summary>
	/// After Start it is scaled far below its inspector value. It feeds the steering formula in
	/// car_moving and sets how fast the heading of my_rot_obj catches up with the car.
	/// </summary>
	public float skid_balance = 0.1f;

	/// <summary>
	/// Counts FixedUpdate calls up to 10. car_init runs when it equals 2, and the race logic runs
	/// only once it is above 2.
	/// </summary>
	private int step;

	private GameObject[] wheels = new GameObject[4];

	private GameObject wheel1;

	private GameObject wheel2;

	public float armor;

	public int shot;

	/// <summary>
	/// Set to 1 by OnCollisionStay while touching an object named "road", and cleared at the end of
	/// every FixedUpdate, so it only reflects the latest physics contacts.
	/// </summary>
	private int ground;

	private Rigidbody my_rigidbody;

	/// <summary>
	/// Steering angle in degrees. wheels_anim clamps it to ±40, car_moving turns the car by it and
	/// lets it decay when no steering key is held, and the camera and body roll tilt in proportion
	/// to it.
	/// </summary>
	private float q;

	private float wheel_speed;

	private GameObject my_camera;

	/// <summary>
	/// The car moves along this object's forward axis. Its yaw lerps toward the car's yaw, so on a
	/// turn the travel direction lags the body and the car drifts.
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
	/// Counts steps in which the car looks stuck or upside down, adding up to five per step. Above
	/// 50 the car blinks, and above 200 it is respawned at the last checkpoint. car_moving sets it
	/// back to 0 when the ray under the car hits the road.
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
	/// Extra downward pull gathered while airborne, growing by 0.15 per step until it reaches 4.
	/// Steering only changes q while it is 0.
	/// </summary>
	public float grave;

	/// <summary>
	/// Latch that lets a ramp boost speed once per contact. Any contact that is not a ramp re-arms
	/// it.
	/// </summary>
	private int allow_tramplin;

	private tramplin_s tramplin_s;

	public int nitro_count;

	/// <summary>
	/// Length of one nitro boost in FixedUpdate steps.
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

	private UnityEngine.Renderer skid_renderer;

	private GameObject my_skidmark1;

	private GameObject my_skidmark2;

	/// <summary>
	/// Starts as a random value below 0.001 and gains 1 for each checkpoint passed.
	/// </summary>
	public float passed_point;

	private GameObject[] all_points;

	private int points_count;

	private control_point_s curr_point_s;

	/// <summary>
	/// Checkpoint positions and rotations stored at each point's own index, with room for 200
	/// points.
	/// </summary>
	private Vector3[] array_points = new Vector3[200];

	private Quaternion[] rot_points = new Quaternion[200];

	private int current_point;

	private int close_to_point;

	/// <summary>
	/// Set by OnTriggerStay when touching the "finish" trigger, and cleared by points_verefy on
	/// every step.
	/// </summary>
	private int coll_with_finish;

	/// <summary>
	/// Position and rotation of the last checkpoint passed. While it is still Vector3.zero, a reset
	/// uses checkpoint 0 instead.
	/// </summary>
	private Vector3 save_point;

	private Quaternion save_point_rot;

	public int was_finish;

	/// <summary>
	/// Distance moved per physics step along my_rot_obj's forward axis. It goes negative when
	/// reversing, and car_moving caps it at 1.2 even with add_speed included.
	/// </summary>
	public float speed;

	/// <summary>
	/// Enemy scripts in the order FindGameObjectsWithTag returned them in Start. There are five
	/// slots.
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

	private enemy_s closed_enemy;

	private float curr_enemy_dist;

	public GUIStyle font;

	private RaycastHit[] ray_to_enemy = new RaycastHit[5];

	private float aim_width;

	private float aim_height;

	private float aim_rot;

	private GameObject cannon;

	private Quaternion cannon_rot;

	public float hp = 1f;

	private float base_max_speed;

	public GameObject[] bullets = new GameObject[5];

	private GameObject bullet_point;

	private GameObject my_bullet;

	private Collider my_collider_obj;

	public GameObject[] bullets_flash = new GameObject[5];

	/// <summary>
	/// 0 means no volley. Update sets it to 1, and shot_system counts it up each step, firing at
	/// car-specific counts before setting it back to 0.
	/// </summary>
	private int start_shot;

	private GameObject mesh_for_b5;

	private UnityEngine.Renderer mesh_for_b5_rend;

	/// <summary>
	/// Steps left in the shock effect started by bullet5_shock, counting down from 200.
	/// </summary>
	private float shock_time;

	private controller_s my_controller_s;

	private int shock_turn;

	private Collider[] control_collider = new Collider[200];

	/// <summary>
	/// Triggers touched since the last points_verefy, with no duplicates. trigger_count indexes the
	/// next free slot, and points_verefy clears both on every step.
	/// </summary>
	private Collider[] all_trigger = new Collider[10];

	private int trigger_count;

	private int in_array;

	public GameObject big_exp;

	public GameObject end;

	private player_car_end_s end_s;

	/// <summary>
	/// 0 while the car is alive. hp_control sets it to 1 on destruction, which switches
	/// camera_control to watching the wreck, and a respawn sets it back to 0.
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

	/// <summary>
	/// Counts airborne steps up to 40. Landing with a count above 30 shakes the camera, costs speed
	/// and spawns dust.
	/// </summary>
	private float shake_after_air;

	private ParticleEmitter my_nitro_emit;

	private ParticleEmitter my_nitro_emit2;

	public float cam_up;

	private float add_cam_speed;

	/// <summary>
	/// Global 0.65 scale applied in Start to speed, acceleration, grip and turning, and in
	/// car_moving to the airborne pull.
	/// </summary>
	private float koeef_speed;

	private float turn_speed = 1f;

	private float hp_down_coll = 0.001f;

	private ParticleEmitter tire_smoke1_emit;

	private ParticleEmitter tire_smoke2_emit;

	public GameObject fallen_smoke;

	private ParticleEmitter damage_ef1_emit;

	private ParticleEmitter damage_ef2_emit;

	private ParticleEmitter damage_ef3_emit;

	/// <summary>
	/// Cooldown counter that damage_ef raises by 1 per step up to 10. Collision damage applies only
	/// when it is above 3 and sets it back to 0, which limits contact damage to once every few
	/// steps.
	/// </summary>
	public int damage_rel;

	/// <summary>
	/// 0 during the launch charge and 1 once start_race_now has run.
	/// </summary>
	public int start_race;

	public float first_speed;

	public int allow_speed_ef;

	/// <summary>
	/// Extra speed that builds after more than 50 steps of accelerating without braking, steering
	/// or hitting anything. It is added only for the move itself.
	/// </summary>
	public float add_speed;

	/// <summary>
	/// Steps since the last brake, steer or non-road contact, counted up to 100.
	/// </summary>
	private int down_sprint;

	private int finish;

	private gui_s gui_s;

	public float bonus;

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

	/// <summary>
	/// Latch so the reverse sound plays once each time the car starts rolling backwards.
	/// </summary>
	private int one_sound_back;

	/// <summary>
	/// Delay counter. lap_completed_event sets it to 1, and car_moving spawns a new barrel set when
	/// it reaches 3.
	/// </summary>
	private int create_barrels;

	public GameObject[] sound_weapon = new GameObject[5];

	private GameObject my_sound_weapon;

	public GameObject sound_car_exp;

	private GameObject my_sound_car_exp;

	public GameObject sound_collision;

	private GameObject my_sound_collision;

	/// <summary>
	/// Cooldown of 100 steps between collision sounds.
	/// </summary>
	private int start_sound_collision;

	private RaycastHit corner_ray1;

	private RaycastHit corner_ray2;

	public GameObject sound_shocker_ef;

	private GameObject my_sound_shocker_ef;

	/// <summary>
	/// Stats are built in a fixed order: the car-number bonus first, then upgrade bonuses, then the
	/// 0.65 scale. Reordering these lines changes every value.
	/// </summary>
	public virtual void Start()
	{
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
		// The scene named "scene0" ignores the saved choices and uses fixed car 0 upgrades.
		if (Application.loadedLevelName == "scene0")
		{
			car_mesh_number = 0;
			lvl_engine = 10f;
			lvl_nitro = 10;
			lvl_hydra = 0f;
			lvl_tire = 10f;
		}
		// Keeps only the mesh whose index equals car_mesh_number, so meshes must be ordered by car
		// number.
		i = 0;
		for (; i < meshes.Length; i++)
		{
			if (i != car_mesh_number)
			{
				Destroy(meshes[i]);
			}
		}
		my_rigidbody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
		my_camera = GameObject.Find("camera");
		my_rot_obj = (GameObject)Instantiate(rot_obj, transform.position, transform.rotation);
		my_rot_obj.name = "player_rot_obj";
		my_skidmarks_point1 = (GameObject)Instantiate(skidmark_point, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
		my_skidmarks_point2 = (GameObject)Instantiate(skidmark_point, Vector3.zero, Quaternion.Euler(0f, 0f, 0f));
		all_control_points = GameObject.FindGameObjectsWithTag("tag_control_point");
		passed_point = UnityEngine.Random.value * 0.001f;
		all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
		// Fills enemy_s in the order the tag search returns the enemies. total_enemy holds the
		// count that shot_system loops over.
		i = 0;
		for (; i < all_enemy.Length; i++)
		{
			enemy_s[i] = all_enemy[i].GetComponent("enemy_s") as enemy_s;
		}
		total_enemy = GameObject.FindGameObjectsWithTag("tag_enemy").Length;
		// Screen.width / 12 is integer division before it becomes a float, so a 1280-pixel-wide
		// screen gives a square reticle of 106 pixels.
		aim_width = Screen.width / 12;
		aim_height = aim_width;
		base_max_speed = max_speed;
		shot = lvl_weapon;
		nitro_count = lvl_nitro;
		base_max_speed += car_mesh_number * 0.1f;
		max_acceleration += car_mesh_number * 0.0005f;
		skid_balance += car_mesh_number * 0.005f;
		armor += car_mesh_number * 0.4f;
		hydraulics += car_mesh_number * 0.2f;
		// The engine bonus is taken from the inspector max_speed, not from the value already
		// raised by the car bonus. Example: with max_speed 1, car 2 and engine 10, base = 1 + 0.2
		// + 0.15 = 1.35, and after the 0.65 scale it is 0.8775.
		base_max_speed += max_speed * 0.15f / 10f * lvl_engine;
		max_acceleration += max_acceleration * 0.3f / 10f * lvl_engine;
		skid_balance += skid_balance * 0.4f / 10f * lvl_tire;
		// Each upgrade adds a share of the current value per level. At level 10, armor and
		// hydraulics are multiplied by 2.3.
		armor += armor * 1.3f / 10f * lvl_armor;
		hydraulics += hydraulics * 1.3f / 10f * lvl_hydra;
		my_controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
		koeef_speed = 0.65f;
		base_max_speed *= koeef_speed;
		max_acceleration *= koeef_speed;
		skid_balance *= koeef_speed;
		turn_speed *= koeef_speed * 0.5f;
		skid_balance *= 0.6f;
		// Volume is stored on a 0–100 scale and used as 0–1 for every spawned AudioSource.
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100f;
		print(sound_value);
	}

	/// <summary>
	/// Unity runs FixedUpdate before the physics step and its contact and trigger callbacks. The
	/// flags those callbacks set are therefore read on the next call here.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (step < 10)
		{
			step++;
		}
		if (step == 2)
		{
			car_init();
		}
		// The race methods run in this order on purpose. points_verefy reads the triggers from the
		// previous physics step, car_moving updates the wheel rays that skidmark_control then
		// uses, and the ray_back set in car_reset_function is the one OnCollisionStay reads.
		if (step > 2)
		{
			if (start_race == 0)
			{
				first_speed_mode();
			}
			if (start_race == 1)
			{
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
		// The camera and hp checks run on every step, including before car_init and during the
		// launch charge.
		camera_control();
		hp_control();
		ground = 0;
	}

	/// <summary>
	/// Any contact other than the road cancels the speed build-up and may throw sparks; the number
	/// of spark objects is capped at 15.
	/// </summary>
	public virtual void OnCollisionStay(Collision coll)
	{
		if (coll.gameObject.name == "road")
		{
			ground = 1;
		}
		else
		{
			down_sprint = 0;
			if (speed > 0.1f && GameObject.FindGameObjectsWithTag("tag_clash_flare").Length < 15)
			{
				Instantiate(flare, coll.contacts[0].point - new Vector3(0f, 0.5f, 0f), flare.transform.rotation);
			}
			// Enemies cost 0.01 / hydraulics speed per step above 0.3, so with hydraulics 2 that
			// is 0.005. They also take half the base collision damage, applied straight to hp
			// without the armor division used in hp_down.
			if (coll.gameObject.tag == "tag_enemy")
			{
				if (speed > 0.3f)
				{
					speed -= 0.01f / hydraulics;
					if (!(speed >= 0f))
					{
						speed = 0f;
					}
				}
				if (!(speed <= 0.1f) && damage_rel > 3)
				{
					damage_rel = 0;
					hp -= hp_down_coll / 2f;
					my_controller_s.SendMessage("cam_quake", new Vector3(0.01f, 0.01f, 20f));
				}
			}
			else if (coll.gameObject.name == "barrel")
			{
				if (speed > 0.3f)
				{
					speed -= 0.01f / hydraulics;
					if (!(speed >= 0f))
					{
						speed = 0f;
					}
				}
				if (!(speed <= 0.1f) && damage_rel > 3)
				{
					damage_rel = 0;
					hp -= hp_down_coll;
					my_controller_s.SendMessage("cam_quake", new Vector3(0.01f, 0.01f, 20f));
				}
			}
			else if (!(coll.gameObject.name == "tramplin"))
			{
				if (!(speed <= 0.1f) && damage_rel > 3)
				{
					damage_rel = 0;
					hp -= hp_down_coll / 2f;
				}
				if (ray_back.collider != null)
				{
					my_controller_s.SendMessage("cam_quake_force", new Vector3(1f * speed, 0.01f, 20f));
					if (speed > 0.4f && start_sound_collision > 99)
					{
						start_sound_collision = 0;
						my_sound_collision = (GameObject)Instantiate(sound_collision, transform.position, transform.rotation);
						((AudioSource)my_sound_collision.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_collision, 3f);
					}
					if (speed > 0.1f)
					{
						speed -= 0.1f;
						if (!(speed >= 0f))
						{
							speed = 0f;
						}
					}
				}
				else if (speed > 0.4f)
				{
					speed -= 0.02f / hydraulics;
					if (!(speed >= 0f))
					{
						speed = 0f;
					}
				}
			}
			if (speed > 0.2f)
			{
				my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.01f, 40f));
			}
		}
		// The first ramp contact after any other contact takes the ramp script from the collider's
		// parent. If that ramp's allow_jump is still 1, speed is multiplied by 1.5 and allow_jump
		// is used up until lap_completed_event re-arms every ramp.
		if (!(coll.gameObject.name == "tramplin"))
		{
			allow_tramplin = 1;
		}
		else if (allow_tramplin == 1)
		{
			allow_tramplin = 0;
			tramplin_s = coll.gameObject.transform.parent.GetComponent("tramplin_s") as tramplin_s;
			if (tramplin_s.allow_jump == 1)
			{
				tramplin_s.allow_jump = 0;
				speed *= 1.5f;
			}
		}
	}

	/// <summary>
	/// The smoke emitters are children of spinning wheels, so their world rotation is reset on
	/// every step to keep the smoke upright.
	/// </summary>
	public virtual void wheels_anim()
	{
		my_wheel_smoke1.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		my_wheel_smoke2.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		// Spin is speed × 30 degrees per step. Cars 5 and 6 spin the other way, and car numbers
		// outside 0–6 get no spin.
		wheel_speed = speed * 30f;
		for (i = 0; i < 4; i++)
		{
			if (car_mesh_number == 0)
			{
				wheels[i].transform.Rotate(wheel_speed, 0f, 0f);
			}
			if (car_mesh_number == 1)
			{
				wheels[i].transform.Rotate(wheel_speed, 0f, 0f);
			}
			if (car_mesh_number == 2)
			{
				wheels[i].transform.Rotate(wheel_speed, 0f, 0f);
			}
			if (car_mesh_number == 3)
			{
				wheels[i].transform.Rotate(wheel_speed, 0f, 0f);
			}
			if (car_mesh_number == 4)
			{
				wheels[i].transform.Rotate(wheel_speed, 0f, 0f);
			}
			if (car_mesh_number == 5)
			{
				wheels[i].transform.Rotate(0f - wheel_speed, 0f, 0f);
			}
			if (car_mesh_number == 6)
			{
				wheels[i].transform.Rotate(0f - wheel_speed, 0f, 0f);
			}
		}
		// q is clamped here and not in car_moving, so it can go past ±40 for one step before this
		// clamp pulls it back.
		if (!(q <= 40f))
		{
			q = 40f;
		}
		if (!(q >= -40f))
		{
			q = -40f;
		}
		// The steering pivot is reset to no local rotation and then yawed by -q, or by +q for car
		// 6. wheel2 copies wheel1's world rotation.
		wheel1.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		if (car_mesh_number == 6)
		{
			wheel1.transform.Rotate(0f, q, 0f);
		}
		if (car_mesh_number == 5)
		{
			wheel1.transform.Rotate(0f, 0f - q, 0f);
		}
		if (car_mesh_number == 4)
		{
			wheel1.transform.Rotate(0f, 0f - q, 0f);
		}
		if (car_mesh_number == 3)
		{
			wheel1.transform.Rotate(0f, 0f - q, 0f);
		}
		if (car_mesh_number == 2)
		{
			wheel1.transform.Rotate(0f, 0f - q, 0f);
		}
		if (car_mesh_number == 1)
		{
			wheel1.transform.Rotate(0f, 0f - q, 0f);
		}
		if (car_mesh_number == 0)
		{
			wheel1.transform.Rotate(0f, 0f - q, 0f);
		}
		wheel2.transform.rotation = wheel1.transform.rotation;
		// The body rolls toward q/5 degrees. The lerp factor is 0.3 × speed, so at q = 40 and
		// speed 0.5 it moves 15% of the way toward 8° on each step.
		body.transform.localRotation = Quaternion.Lerp(body.transform.localRotation, Quaternion.Euler(0f, 0f, q / 5f), 0.3f * speed);
	}

	/// <summary>
	/// (start_pos + dir - start_pos) is just dir, normalised. On a miss the returned RaycastHit is
	/// default and its collider is null, which every caller checks.
	/// </summary>
	public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist)
	{
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * dist, Color.white);
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * 0.1f, Color.blue);
		RaycastHit self_pos = default(RaycastHit);
		Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out self_pos, dist);
		return self_pos;
	}

	/// <summary>
	/// The side, up and long forward rays all count road hits. Road seen beside or above the car,
	/// or road met by the forward ray, suggests the car is on its side or roof. Being below y = 0
	/// also counts.
	/// </summary>
	public virtual void car_reset_function()
	{
		ray_left = my_ray(transform.position, transform.right, 3f);
		ray_right = my_ray(transform.position, -transform.right, 3f);
		ray_up = my_ray(transform.position, transform.up, 1.5f);
		ray_back = my_ray(transform.position - transform.forward * 4.5f + transform.up * 2f, transform.forward, 10f);
		if (ray_back.collider != null && ray_back.collider.name == "road")
		{
			car_reset_time++;
		}
		if (ray_left.collider != null && ray_left.collider.name == "road")
		{
			car_reset_time++;
		}
		if (ray_right.collider != null && ray_right.collider.name == "road")
		{
			car_reset_time++;
		}
		if (ray_up.collider != null && ray_up.collider.name == "road")
		{
			car_reset_time++;
		}
		if (!(transform.position.y >= 0f))
		{
			car_reset_time++;
		}
		// Above 50, visible_rel toggles the renderers every 10 steps, making the car blink. The
		// shock overlay mesh is left alone.
		if (car_reset_time > 50)
		{
			visible_rel++;
			if (visible_rel == 10)
			{
				for (i = 0; i < my_renderer.Length; i++)
				{
					if (my_renderer[i].name != "mesh_for_b5")
					{
						((UnityEngine.Renderer)my_renderer[i].GetComponent(typeof(UnityEngine.Renderer))).enabled = false;
					}
				}
			}
			if (visible_rel == 20)
			{
				for (i = 0; i < my_renderer.Length; i++)
				{
					if (my_renderer[i].name != "mesh_for_b5")
					{
						((UnityEngine.Renderer)my_renderer[i].GetComponent(typeof(UnityEngine.Renderer))).enabled = true;
					}
				}
				visible_rel = 0;
			}
			// The respawn also sets hp to 1 and destroy_time to 0. After hp_control has moved a
			// destroyed car to y = -1000, the y < 0 check adds at least 1 per step, so the car
			// respawns within about 200 steps unless ray_down finds road.
			if (car_reset_time > 200)
			{
				near_dist = 1000f;
				if (save_point == Vector3.zero)
				{
					transform.position = array_points[0];
					transform.rotation = rot_points[0];
				}
				else
				{
					transform.position = save_point;
					transform.rotation = save_point_rot;
				}
				// All renderers are re-enabled except the shock overlay mesh, which is hidden
				// again.
				for (i = 0; i < my_renderer.Length; i++)
				{
					((UnityEngine.Renderer)my_renderer[i].GetComponent(typeof(UnityEngine.Renderer))).enabled = true;
					if (my_renderer[i].name == "mesh_for_b5")
					{
						((UnityEngine.Renderer)my_renderer[i].GetComponent(typeof(UnityEngine.Renderer))).enabled = false;
					}
				}
				car_reset_time = 0;
				destroy_time = 0;
				hp = 1f;
				speed = 0f;
			}
		}
	}

	/// <summary>
	/// Scans every child transform by name. Start has destroyed the other cars' meshes, and if
	/// several remaining children share a name, the last one in the scan wins.
	/// </summary>
	public virtual void car_init()
	{
		my_children = gameObject.GetComponentsInChildren(typeof(Transform));
		my_renderer = gameObject.GetComponentsInChildren(typeof(UnityEngine.Renderer));
		for (i = 0; i < my_children.Length; i++)
		{
			// Skid-mark points sit 0.4 below the first two wheels, or 0.7 below on car 4, and are
			// parented to the car so they follow it.
			float add_z = -0.4f;
			if (car_mesh_number == 4)
			{
				add_z = -0.7f;
			}
			if (my_children[i].name == "wheel1")
			{
				wheels[0] = my_children[i].gameObject;
				my_skidmarks_point1.transform.position = wheels[0].transform.position + new Vector3(0f, add_z, 0f);
				my_skidmarks_point1.transform.parent = transform;
			}
			if (my_children[i].name == "wheel2")
			{
				wheels[1] = my_children[i].gameObject;
				my_skidmarks_point2.transform.position = wheels[1].transform.position + new Vector3(0f, add_z, 0f);
				my_skidmarks_point2.transform.parent = transform;
			}
			if (my_children[i].name == "wheel3")
			{
				wheels[2] = my_children[i].gameObject;
				my_wheel_smoke1 = (GameObject)Instantiate(wheel_smoke, wheels[2].transform.position, Quaternion.Euler(0f, 0f, 0f));
				my_wheel_smoke1.transform.parent = wheels[2].transform;
				my_wheel_smoke1_emit = (ParticleEmitter)my_wheel_smoke1.GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "wheel4")
			{
				wheels[3] = my_children[i].gameObject;
				my_wheel_smoke2 = (GameObject)Instantiate(wheel_smoke, wheels[3].transform.position, Quaternion.Euler(0f, 0f, 0f));
				my_wheel_smoke2.transform.parent = wheels[3].transform;
				my_wheel_smoke2_emit = (ParticleEmitter)my_wheel_smoke2.GetComponent(typeof(ParticleEmitter));
			}
			// "wheel1_" and "wheel2_" are the steering pivots turned by wheels_anim, separate from
			// the spinning wheels in the wheels array.
			if (my_children[i].name == "wheel1_")
			{
				wheel1 = my_children[i].gameObject;
			}
			if (my_children[i].name == "wheel2_")
			{
				wheel2 = my_children[i].gameObject;
			}
			if (my_children[i].name == "body")
			{
				body = my_children[i].gameObject;
			}
			if (my_children[i].name == "cannons")
			{
				cannon = my_children[i].gameObject;
			}
			if (my_children[i].name == "bullet_point")
			{
				bullet_point = my_children[i].gameObject;
			}
			if (my_children[i].name == "mesh_for_b5")
			{
				mesh_for_b5 = my_children[i].gameObject;
			}
			if (my_children[i].name == "nitro_trail")
			{
				my_nitro_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "nitro_trail2")
			{
				my_nitro_emit2 = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "tire_smoke1")
			{
				tire_smoke1_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "tire_smoke2")
			{
				tire_smoke2_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "damage_ef1")
			{
				damage_ef1_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "damage_ef2")
			{
				damage_ef2_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "damage_ef3")
			{
				damage_ef3_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
			if (my_children[i].name == "drive_smoke")
			{
				drive_smoke_emit = (ParticleEmitter)my_children[i].GetComponent(typeof(ParticleEmitter));
			}
		}
		my_collider_obj = meshes[car_mesh_number].GetComponent<Collider>();
		mesh_for_b5_rend = (UnityEngine.Renderer)mesh_for_b5.GetComponent(typeof(UnityEngine.Renderer));
		mesh_for_b5_rend.enabled = false;
		all_points = GameObject.FindGameObjectsWithTag("tag_control_point");
		points_count = all_points.Length;
		// Orders the checkpoints by their index field with a nested search over all points.
		// Example: points found in the order with indices 2, 0, 1 end up in array_points[0], [1],
		// [2] in index order. A point whose index is not in 0..points_count-1 is never stored.
		for (i2 = 0; i2 < points_count; i2++)
		{
			for (i = 0; i < points_count; i++)
			{
				curr_point_s = all_points[i].GetComponent("control_point_s") as control_point_s;
				if (curr_point_s.index == i2)
				{
					array_points[i2] = all_points[i].transform.position;
					rot_points[i2] = all_points[i].transform.rotation;
					control_collider[i2] = (Collider)all_points[i].GetComponent(typeof(Collider));
				}
			}
		}
		my_rigidbody.mass = 1.1f;
	}

	/// <summary>
	/// Tire smoke is switched off first and only turned back on below if the car is on the ground,
	/// above 0.3 speed and steering.
	/// </summary>
	public virtual void car_moving()
	{
		tire_smoke1_emit.emit = false;
		tire_smoke2_emit.emit = false;
		// Looks down 1 unit from a point 1 unit ahead of the car's centre. A miss means the car is
		// airborne.
		ray_down = my_ray(transform.position + transform.forward, -transform.up, 1f);
		if (ray_down.collider == null)
		{
			// The pull grows by 0.15 per step and stops once it reaches 4 (after 27 steps it is
			// 4.05). Each step adds grave × 0.65 of downward velocity.
			if (!(grave >= 4f))
			{
				grave += 0.15f;
			}
			my_rigidbody.velocity += new Vector3(0f, 0f - grave * koeef_speed);
			if (!(shake_after_air >= 40f))
			{
				shake_after_air += 1f;
			}
		}
		else
		{
			grave = 0f;
			// A landing after more than 30 airborne steps costs shake / 100 / hydraulics speed.
			// For example, 40 steps with hydraulics 1 costs 0.4.
			if (!(shake_after_air <= 30f))
			{
				my_controller_s.SendMessage("cam_quake", new Vector3(shake_after_air / 100f, 0.01f, 40f));
				speed -= shake_after_air / 100f / hydraulics;
				if (!(speed >= 0f))
				{
					speed = 0f;
				}
				((GameObject)Instantiate(fallen_smoke, transform.position, transform.rotation)).transform.parent = transform;
				my_sound_fall_obj = (GameObject)Instantiate(sound_fall, transform.position, Quaternion.Euler(0f, 0f, 0f));
				my_sound_fall = (AudioSource)my_sound_fall_obj.GetComponent(typeof(AudioSource));
				my_sound_fall.volume = sound_value;
				my_sound_fall.transform.parent = transform;
				Destroy(my_sound_fall_obj, 2f);
			}
			shake_after_air = 0f;
			if (!(speed <= 0.3f) && (Input.GetKey("a") || Input.GetKey("d")))
			{
				tire_smoke1_emit.emit = true;
				tire_smoke2_emit.emit = true;
			}
		}
		input_turn = 0;
		input_accel = 0;
		// Below 0.2 the full acceleration is added, and above that only a quarter, until
		// max_speed. start_smoke is set when pulling away from 0.1 or less and cleared above 0.3,
		// so the wheel smoke shows only during launch.
		if (Input.GetKey("w") && finish == 0)
		{
			if (!(speed > 0.1f))
			{
				start_smoke = 1;
			}
			if (!(speed <= 0.3f) && start_smoke == 1)
			{
				start_smoke = 0;
			}
			if (!(speed >= 0.2f))
			{
				if (!(speed >= max_speed))
				{
					speed += acceleration;
				}
			}
			else if (!(speed >= max_speed))
			{
				speed += acceleration * 0.25f;
			}
			input_accel = 1;
			// After 50 steps of clean acceleration, add_speed grows by 0.00015 per step while the
			// total stays under 1.2.
			if (down_sprint > 50 && !(speed + add_speed >= 1.2f))
			{
				add_speed += 0.00015f;
			}
		}
		else
		{
			down_sprint = 0;
			start_smoke = 0;
		}
		if (start_smoke == 1)
		{
			my_wheel_smoke1_emit.emit = true;
			my_wheel_smoke2_emit.emit = true;
		}
		else
		{
			my_wheel_smoke1_emit.emit = false;
			my_wheel_smoke2_emit.emit = false;
		}
		// S brakes and then reverses at 0.003 per step until speed is -0.2 or less. The reverse
		// sound plays once when speed enters the range between -0.05 and 0.
		if (Input.GetKey("s") && finish == 0)
		{
			down_sprint = 0;
			if (!(speed <= -0.2f))
			{
				speed -= 0.003f;
			}
			if (!(speed >= 0f) && !(speed <= -0.05f))
			{
				if (one_sound_back == 0)
				{
					one_sound_back = 1;
					my_sound_back_obj = (GameObject)Instantiate(sound_back, transform.position, Quaternion.Euler(0f, 0f, 0f));
					my_sound_back = (AudioSource)my_sound_back_obj.GetComponent(typeof(AudioSource));
					my_sound_back.transform.parent = transform;
					my_sound_back.volume = sound_value;
					Destroy(my_sound_back_obj, 5f);
				}
			}
			else
			{
				one_sound_back = 0;
			}
		}
		else if (!(speed >= 0f))
		{
			speed += 0.005f;
			if (!(speed <= 0f))
			{
				speed = 0f;
			}
		}
		// Turn per step falls with speed. Example: with inspector values 0.1 and 1 and no
		// upgrades, turn_speed is 0.325 and skid_balance is 0.039, so at speed 1.2 it is 0.325 /
		// (1.2 × 0.61) ≈ 0.44. At speed 0.5 the result is about 1.07, capped to 0.5. The formula
		// needs skid_balance below 0.1 to stay positive.
		float total_skid = default(float);
		if (!(speed <= 0.05f))
		{
			total_skid = turn_speed / (speed * (1f - skid_balance * 10f));
		}
		else
		{
			total_skid = turn_speed;
		}
		if (!(total_skid <= 0.5f))
		{
			total_skid = 0.5f;
		}
		// Steering keys change q only on the ground. Holding both keys cancels out. With neither
		// held, q decays by 10% per step.
		if (Input.GetKey("a"))
		{
			if (grave == 0f)
			{
				q += total_skid;
			}
			input_turn = 1;
			down_sprint = 0;
		}
		if (Input.GetKey("d"))
		{
			if (grave == 0f)
			{
				q -= total_skid;
			}
			input_turn = 1;
			down_sprint = 0;
		}
		if (input_turn == 0)
		{
			q -= q / 10f;
		}
		// Coasting loses 0.0007 per step above 0.05 and 0.00005 below it, and never goes below 0.
		if (input_accel == 0 && !(speed <= 0f))
		{
			if (!(speed <= 0.05f))
			{
				if (!(speed <= 0f))
				{
					speed -= 0.0007f;
				}
			}
			else if (!(speed <= 0f))
			{
				speed -= 0.00005f;
			}
			if (!(speed >= 0f))
			{
				speed = 0f;
			}
		}
		if (speed != 0f)
		{
			// The yaw rate is -q / 30 degrees per step, scaled down by speed × 3 below 0.1. For
			// example, q = 30 turns the car 1° per step. The car only turns if a ray from either
			// front wheel hits something.
			max_rot = (0f - q) / 30f;
			if (!(speed >= 0.1f))
			{
				max_rot *= speed * 3f;
			}
			if (car_mesh_number == 4)
			{
				wheel1_ray = my_ray(wheels[0].transform.position, -transform.up, 1.3f);
				wheel2_ray = my_ray(wheels[1].transform.position, -transform.up, 1.3f);
			}
			else
			{
				wheel1_ray = my_ray(wheels[0].transform.position, -transform.up, 0.8f);
				wheel2_ray = my_ray(wheels[1].transform.position, -transform.up, 0.8f);
			}
			if (wheel1_ray.collider != null || wheel2_ray.collider != null)
			{
				transform.Rotate(0f, max_rot, 0f);
			}
		}
		// Touching the road with the front ray cancels a pending reset and undoes any blinking.
		if (ray_down.collider != null && ray_down.collider.name == "road" && car_reset_time > 0)
		{
			car_reset_time = 0;
			for (i = 0; i < my_renderer.Length; i++)
			{
				if (my_renderer[i].name != "mesh_for_b5")
				{
					((UnityEngine.Renderer)my_renderer[i].GetComponent(typeof(UnityEngine.Renderer))).enabled = true;
				}
			}
		}
		// add_speed is added only for the move and is taken off again afterwards. The 1.2 cap
		// applies to the sum, so speed 1.15 with add_speed 0.1 becomes 1.25, is capped to 1.2, and
		// ends the step at 1.1.
		speed += add_speed;
		if (!(speed <= 1.2f))
		{
			speed = 1.2f;
		}
		// The car moves along my_rot_obj's forward axis. That object's yaw then lerps toward the
		// car's with factor skid_balance × 0.8 / speed, which Quaternion.Lerp clamps to 0–1. At
		// higher speed it catches up more slowly and the car drifts more.
		my_rigidbody.MovePosition(transform.position + my_rot_obj.transform.forward * speed);
		my_rot_obj.transform.position = transform.position;
		if (!(speed <= 0f))
		{
			my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation, skid_balance * 0.8f / speed);
		}
		else
		{
			my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation, 0.5f);
		}
		// Keeps only the yaw, so travel stays level whatever the car's pitch and roll.
		my_rot_obj.transform.rotation = Quaternion.Euler(0f, my_rot_obj.transform.rotation.eulerAngles.y, 0f);
		speed -= add_speed;
		// When max_speed drops, for example when nitro ends, speed above it eases down by 1/30 of
		// the excess per step.
		if (!(speed <= max_speed))
		{
			speed -= (speed - max_speed) / 30f;
		}
		if (down_sprint < 100)
		{
			down_sprint++;
		}
		// Within 50 steps of a brake, steer or contact, the built-up add_speed decays by 5% per
		// step.
		if (down_sprint < 50)
		{
			add_speed -= add_speed / 20f;
		}
		if (!(speed <= 0.3f))
		{
			drive_smoke_emit.emit = true;
		}
		else
		{
			drive_smoke_emit.emit = false;
		}
		// lap_completed_event runs before this in the same step and sets the counter to 1. It
		// reaches 2 here and 3 on the next step, when the new barrel set is spawned.
		if (create_barrels > 0)
		{
			create_barrels++;
			if (create_barrels == 3)
			{
				create_barrels = 0;
				my_barrels_set = (GameObject)Instantiate(barrels_set, barrels_set.transform.position, barrels_set.transform.rotation);
			}
		}
		if (start_sound_collision < 100)
		{
			start_sound_collision++;
		}
	}

	/// <summary>
	/// While the car is alive, the camera starts at the car, turns toward a 10° pitch with roll q/5
	/// × speed, and then backs off along its own forward axis.
	/// </summary>
	public virtual void camera_control()
	{
		if (destroy_time == 0)
		{
			my_camera.transform.position = transform.position;
			rot = Quaternion.Euler(10f, transform.rotation.eulerAngles.y, q / 5f * speed);
			my_camera.transform.rotation = Quaternion.Lerp(my_camera.transform.rotation, rot, 0.05f);
			// add_cam_speed follows speed by 0.01 per step, so the distance 7 + 2 × add_cam_speed
			// changes smoothly. At speed 1 the camera settles 9 units back.
			if (!(add_cam_speed >= speed))
			{
				add_cam_speed += 0.01f;
			}
			if (!(add_cam_speed <= speed))
			{
				add_cam_speed -= 0.01f;
			}
			dist_from_car = 7f + 2f * add_cam_speed;
			my_camera.transform.Translate(Vector3.forward * (0f - dist_from_car));
			// Casts from the car to the camera. If the ray hits a parented collider that belongs
			// to neither an enemy nor player_car, the camera is pulled in to the hit point so the
			// obstacle does not block the view.
			camera_ray = my_ray(transform.position, my_camera.transform.position - transform.position, Vector3.Distance(transform.position, my_camera.transform.position));
			if (camera_ray.collider != null && (bool)camera_ray.collider.transform.parent && camera_ray.collider.transform.parent.tag != "tag_enemy" && camera_ray.collider.transform.parent.name != "player_car")
			{
				my_camera.transform.position = transform.position;
				curr_dist_cam = Vector3.Distance(transform.position, camera_ray.point);
				my_camera.transform.Translate(Vector3.forward * (0f - curr_dist_cam));
			}
			my_camera.transform.position += new Vector3(0f, 1f + cam_up);
		}
		else
		{
			// After destruction the camera rises 0.1 per step and turns toward the wreck spawned
			// by hp_control.
			Vector3 position = my_camera.transform.position;
			position.y += 0.1f;
			my_camera.transform.position = position;
			rot = Quaternion.LookRotation(end_s.transform.position - my_camera.transform.position);
			my_camera.transform.rotation = Quaternion.Lerp(my_camera.transform.rotation, rot, 0.05f);
		}
	}

	/// <summary>
	/// Checkpoint 0 counts only through the "finish" trigger, which also fires the lap event. Any
	/// other checkpoint counts when its collider is among the triggers recorded since the last
	/// call.
	/// </summary>
	public virtual void points_verefy()
	{
		if (current_point != 0)
		{
			for (i = 0; i < 10; i++)
			{
				if (all_trigger[i] == control_collider[current_point])
				{
					close_to_point = 1;
				}
			}
		}
		else if (coll_with_finish == 1)
		{
			close_to_point = 1;
			lap_completed_event();
		}
		trigger_count = 0;
		for (i = 0; i < 10; i++)
		{
			all_trigger[i] = null;
		}
		coll_with_finish = 0;
		// Passing a checkpoint stores it as the respawn point and moves to the next one, wrapping
		// at points_count. With 3 points the order is 0, 1, 2, 0, so each lap begins at the
		// finish.
		if (close_to_point == 1)
		{
			close_to_point = 0;
			passed_point += 1f;
			save_point = array_points[current_point];
			save_point_rot = rot_points[current_point];
			current_point++;
			if (current_point == points_count)
			{
				current_point = 0;
			}
		}
	}

	/// <summary>
	/// Unity calls this once per overlapping trigger in each physics step. The loop stores each
	/// collider only once until points_verefy clears the list.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.name == "tr_test")
		{
			print(UnityEngine.Random.value);
		}
		if (other.name == "finish")
		{
			coll_with_finish = 1;
		}
		in_array = 0;
		for (i = 0; i < 10; i++)
		{
			if (all_trigger[i] == other)
			{
				in_array = 1;
			}
		}
		if (in_array == 0)
		{
			all_trigger[trigger_count] = other;
			trigger_count++;
		}
	}

	public virtual void shot_system()
	{
		// Targeting: an enemy is a candidate when a ray cast from it toward the car, up to 100
		// units, first hits the rigidbody named "player_car", so enemies behind walls are skipped.
		for (i = 0; i < forward_count; i++)
		{
			enemy_in_close[i] = null;
		}
		closed_enemy = null;
		forward_count = 0;
		on_screen_count = 0;
		enemy_dist = 100000f;
		for (i = 0; i < total_enemy; i++)
		{
			ray_to_enemy[i] = my_ray(enemy_s[i].transform.position, transform.position - enemy_s[i].transform.position, 100f);
			if (ray_to_enemy[i].rigidbody != null && ray_to_enemy[i].rigidbody.name == "player_car")
			{
				enemy_in_close[forward_count] = enemy_s[i];
				forward_count++;
			}
		}
		for (i = 0; i < forward_count; i++)
		{
			Vector3 scr_point = default(Vector3);
			scr_point = my_camera.GetComponent<Camera>().WorldToViewportPoint(enemy_in_close[i].transform.position);
			// The candidate must also be strictly inside the viewport and in front of the camera.
			// Its screen position is written to the enemy with y flipped, because GUI coordinates
			// start at the top left.
			if (!(scr_point.x <= 0f) && !(scr_point.x >= 1f) && !(scr_point.y <= 0f) && !(scr_point.y >= 1f) && !(scr_point.z <= 0f))
			{
				enemy_on_screen[on_screen_count] = enemy_in_close[i];
				enemy_on_screen[on_screen_count].my_2d_pos.x = scr_point.x * Screen.width;
				enemy_on_screen[on_screen_count].my_2d_pos.y = Screen.height - scr_point.y * Screen.height;
				on_screen_count++;
			}
		}
		// The nearest on-screen candidate becomes the target, and both OnGUI and Update read it.
		for (i = 0; i < on_screen_count; i++)
		{
			curr_dist = Vector3.Distance(transform.position, enemy_on_screen[i].transform.position);
			if (!(curr_dist >= enemy_dist))
			{
				enemy_dist = curr_dist;
				closed_enemy = enemy_on_screen[i];
			}
		}
		// The cannon turns 10% of the way toward the target on each step, with its pitch removed.
		// Without a target it returns to its rest pose.
		if (closed_enemy != null)
		{
			aim_rot += 4f;
			cannon_rot = Quaternion.LookRotation(closed_enemy.transform.position - cannon.transform.position);
			cannon.transform.rotation = Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.1f);
			cannon.transform.rotation = Quaternion.Euler(0f, cannon.transform.rotation.eulerAngles.y, cannon.transform.rotation.eulerAngles.z);
		}
		else
		{
			cannon.transform.localRotation = Quaternion.Lerp(cannon.transform.localRotation, Quaternion.Euler(0f, 0f, 0f), 0.04f);
		}
		// The volley is a timeline on start_shot. Car 0 fires at counts 2, 7 and 13 from offsets
		// right, centre and left; car 1 fires once; car 2 fires at 2, 12 and 22; car 3 fires at 2,
		// 20 and 40; car 4 fires once. Each bullet receives the target object and this car's name
		// by message.
		if (start_shot > 0)
		{
			start_shot++;
			if (closed_enemy != null)
			{
				if (car_mesh_number == 0)
				{
					if (start_shot == 2)
					{
						((GameObject)Instantiate(bullets_flash[0], bullet_point.transform.position, cannon.transform.rotation)).transform.parent = bullet_point.transform;
						my_bullet = (GameObject)Instantiate(bullets[0], bullet_point.transform.position + bullet_point.transform.right * 0.25f, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20f));
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[0], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 1f);
					}
					if (start_shot == 7)
					{
						my_bullet = (GameObject)Instantiate(bullets[0], bullet_point.transform.position, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[0], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 1f);
					}
					if (start_shot == 13)
					{
						my_bullet = (GameObject)Instantiate(bullets[0], bullet_point.transform.position + bullet_point.transform.right * -0.25f, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[0], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 1f);
					}
					if (start_shot == 20)
					{
						start_shot = 0;
					}
				}
				if (car_mesh_number == 1)
				{
					if (start_shot == 2)
					{
						((GameObject)Instantiate(bullets_flash[1], bullet_point.transform.position, cannon.transform.rotation)).transform.parent = bullet_point.transform;
						my_bullet = (GameObject)Instantiate(bullets[1], bullet_point.transform.position, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20f));
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[1], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 2f);
					}
					if (start_shot == 5)
					{
						start_shot = 0;
					}
				}
				if (car_mesh_number == 2)
				{
					if (start_shot == 2 || start_shot == 12 || start_shot == 22)
					{
						my_bullet = (GameObject)Instantiate(bullets[2], bullet_point.transform.position, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						((GameObject)Instantiate(bullets_flash[2], bullet_point.transform.position, cannon.transform.rotation)).transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.1f, 0.007f, 20f));
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[2], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 2f);
					}
					if (start_shot == 30)
					{
						start_shot = 0;
					}
				}
				if (car_mesh_number == 3)
				{
					if (start_shot == 2)
					{
						my_bullet = (GameObject)Instantiate(bullets[3], bullet_point.transform.position + bullet_point.transform.right * 0.3f, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						((GameObject)Instantiate(bullets_flash[3], bullet_point.transform.position, cannon.transform.rotation)).transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20f));
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[3], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 2f);
					}
					if (start_shot == 20)
					{
						my_bullet = (GameObject)Instantiate(bullets[3], bullet_point.transform.position, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						((GameObject)Instantiate(bullets_flash[3], bullet_point.transform.position, cannon.transform.rotation)).transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20f));
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[3], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 2f);
					}
					if (start_shot == 40)
					{
						my_bullet = (GameObject)Instantiate(bullets[3], bullet_point.transform.position + bullet_point.transform.right * -0.3f, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						((GameObject)Instantiate(bullets_flash[3], bullet_point.transform.position, cannon.transform.rotation)).transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.12f, 0.007f, 20f));
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[3], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 2f);
					}
					if (start_shot == 50)
					{
						start_shot = 0;
					}
				}
				if (car_mesh_number == 4)
				{
					if (start_shot == 2)
					{
						my_bullet = (GameObject)Instantiate(bullets[4], bullet_point.transform.position, cannon.transform.rotation);
						my_bullet.SendMessage("get_target", closed_enemy.gameObject);
						my_bullet.SendMessage("get_main", gameObject.name);
						((GameObject)Instantiate(bullets_flash[4], bullet_point.transform.position, cannon.transform.rotation)).transform.parent = bullet_point.transform;
						my_controller_s.SendMessage("cam_quake", new Vector3(0.15f, 0.007f, 20f));
						my_sound_weapon = (GameObject)Instantiate(sound_weapon[4], transform.position, transform.rotation);
						my_sound_weapon.transform.parent = transform;
						((AudioSource)my_sound_weapon.GetComponent(typeof(AudioSource))).volume = sound_value;
						Destroy(my_sound_weapon, 2f);
					}
					if (start_shot == 25)
					{
						start_shot = 0;
					}
				}
			}
			else
			{
				start_shot = 0;
			}
		}
		// The shock overlay's texture offset jitters by up to ±0.3 on each axis per step. The car
		// is spun by shock_time / 50 degrees per step, starting at 4° and falling to 0, and the
		// overlay is hidden when the count reaches 0.
		if (!(shock_time <= 0f))
		{
			shock_time -= 1f;
			mesh_for_b5_rend.material.mainTextureOffset -= new Vector2(0.3f, 0.3f);
			mesh_for_b5_rend.material.mainTextureOffset += new Vector2(UnityEngine.Random.value * 0.6f, UnityEngine.Random.value * 0.6f);
			if (shock_time == 0f)
			{
				mesh_for_b5_rend.enabled = false;
			}
			if (shock_turn == 1)
			{
				transform.Rotate(0f, shock_time / 50f, 0f);
			}
			else
			{
				transform.Rotate(0f, 0f - shock_time / 50f, 0f);
			}
		}
	}

	public virtual void Update()
	{
		// Space starts a volley only with ammo left, a target, the race not finished, no
		// "tag_message" object present and no volley already running.
		if (shot != 0 && closed_enemy != null && Input.GetKeyDown("space") && finish == 0 && GameObject.FindGameObjectsWithTag("tag_message").Length == 0 && start_shot == 0)
		{
			shot--;
			start_shot++;
		}
	}

	public virtual void OnGUI()
	{
		if (was_finish == 0 && shot > 0 && closed_enemy != null)
		{
			// The reticle spins by aim_rot around the target's screen point. GUI.matrix is reset
			// afterwards so later GUI drawing is not rotated.
			GUIUtility.RotateAroundPivot(aim_rot, new Vector2(closed_enemy.my_2d_pos.x, closed_enemy.my_2d_pos.y));
			GUI.DrawTexture(new Rect(closed_enemy.my_2d_pos.x - aim_width / 2f, closed_enemy.my_2d_pos.y - aim_height / 2f, aim_width, aim_height), aim_image);
			GUI.matrix = Matrix4x4.identity;
		}
	}

	/// <summary>
	/// Incoming damage is divided by armor, so 0.2 with armor 2 removes 0.1 hp.
	/// </summary>
	public virtual void hp_down(float hp_down_value)
	{
		hp_down_value /= armor;
		hp -= hp_down_value;
	}

	/// <summary>
	/// Starts a 200-step shock. The spin direction is picked at random, 50/50.
	/// </summary>
	public virtual void bullet5_shock()
	{
		my_sound_shocker_ef = (GameObject)Instantiate(sound_shocker_ef, transform.position, Quaternion.identity);
		my_sound_shocker_ef.transform.parent = transform;
		((AudioSource)my_sound_shocker_ef.GetComponent(typeof(AudioSource))).volume = sound_value;
		Destroy(my_sound_shocker_ef, 6f);
		shock_time = 200f;
		mesh_for_b5_rend.enabled = true;
		if (!(UnityEngine.Random.value <= 0.5f))
		{
			shock_turn = 1;
		}
		else
		{
			shock_turn = 2;
		}
	}

	/// <summary>
	/// While speed is above 0.3, steering with both front wheel rays on the road creates one pair
	/// of trails parented to the skid points. skid_create blocks further pairs until the current
	/// one ends.
	/// </summary>
	public virtual void skidmark_control()
	{
		if (!(speed <= 0.3f))
		{
			if (Input.GetKey("a") || Input.GetKey("d"))
			{
				if (wheel1_ray.collider != null && wheel2_ray.collider != null && wheel1_ray.collider.name == "road" && wheel2_ray.collider.name == "road" && skid_create == 0)
				{
					skid_create = 1;
					my_skid_trail = (GameObject)Instantiate(skid_trail, my_skidmarks_point1.transform.position, Quaternion.Euler(0f, 0f, 0f));
					my_skid_trail.transform.parent = my_skidmarks_point1.transform;
					my_skid_trail2 = (GameObject)Instantiate(skid_trail, my_skidmarks_point2.transform.position, Quaternion.Euler(0f, 0f, 0f));
					my_skid_trail2.transform.parent = my_skidmarks_point2.transform;
				}
			}
			else if (skid_create == 1)
			{
				skid_create = 0;
				if (my_skid_trail != null)
				{
					my_skid_trail.transform.parent = null;
				}
				if (my_skid_trail2 != null)
				{
					my_skid_trail2.transform.parent = null;
				}
			}
		}
		else if (skid_create == 1)
		{
			skid_create = 0;
			if (my_skid_trail != null)
			{
				my_skid_trail.transform.parent = null;
			}
			if (my_skid_trail2 != null)
			{
				my_skid_trail2.transform.parent = null;
			}
		}
		// Uses the wheel rays from this step's car_moving, which updates them only while speed is
		// not 0.
		allow_skid = 0;
		if (wheel1_ray.collider != null && wheel2_ray.collider != null && wheel1_ray.collider.name == "road" && wheel2_ray.collider.name == "road")
		{
			allow_skid = 1;
		}
		if (allow_skid == 0 && skid_create == 1)
		{
			skid_create = 0;
			if (my_skid_trail != null)
			{
				my_skid_trail.transform.parent = null;
			}
			if (my_skid_trail2 != null)
			{
				my_skid_trail2.transform.parent = null;
			}
		}
	}

	public virtual void nitro_control()
	{
		// Shift starts a 300-step boost when the race is not finished, no reset is pending,
		// charges remain and no boost is running.
		if (Input.GetKey(KeyCode.LeftShift) && finish == 0 && car_reset_time < 50 && nitro_count > 0 && nitro_time == 0)
		{
			nitro_count--;
			nitro_time = nitro_max_time;
			my_sound_nitro_obj = (GameObject)Instantiate(sound_nitro, transform.position, Quaternion.Euler(0f, 0f, 0f));
			my_sound_nitro = (AudioSource)my_sound_nitro_obj.GetComponent(typeof(AudioSource));
			my_sound_nitro.transform.parent = transform;
			my_sound_nitro.volume = sound_value;
			Destroy(my_sound_nitro_obj, 5f);
		}
		// During a boost, acceleration doubles and max_speed is raised 20%. Afterwards both return
		// to base, and car_moving eases any excess speed back down.
		if (nitro_time > 0)
		{
			nitro_time--;
			acceleration = max_acceleration * 2f;
			max_speed = base_max_speed * 1.2f;
			if ((bool)my_nitro_emit)
			{
				my_nitro_emit.emit = true;
			}
			if ((bool)my_nitro_emit2)
			{
				my_nitro_emit2.emit = true;
			}
		}
		else
		{
			acceleration = max_acceleration;
			max_speed = base_max_speed;
			if ((bool)my_nitro_emit)
			{
				my_nitro_emit.emit = false;
			}
			if ((bool)my_nitro_emit2)
			{
				my_nitro_emit2.emit = false;
			}
		}
		// Blur is switched on once when a boost pushes speed past the base maximum. Otherwise
		// blur_off is sent on every step.
		if (speed > base_max_speed && nitro_time > 0)
		{
			if (one_nitro_ef == 0)
			{
				one_nitro_ef = 1;
				GameObject.Find("real_camera").SendMessage("blur_on");
			}
		}
		else
		{
			one_nitro_ef = 0;
			GameObject.Find("real_camera").SendMessage("blur_off");
		}
	}

	/// <summary>
	/// Runs once per destruction: destroy_time blocks repeats until a respawn. The wreck object
	/// gets the car number, and the car is moved to y = -1000, where car_reset_function later
	/// respawns it.
	/// </summary>
	public virtual void hp_control()
	{
		if (!(hp > 0f) && destroy_time == 0)
		{
			my_sound_car_exp = (GameObject)Instantiate(sound_car_exp, transform.position, transform.rotation);
			((AudioSource)my_sound_car_exp.GetComponent(typeof(AudioSource))).volume = sound_value;
			Destroy(my_sound_car_exp, 3f);
			Instantiate(big_exp, transform.position, transform.rotation);
			end_s = ((GameObject)Instantiate(end, transform.position, transform.rotation)).GetComponent("player_car_end_s") as player_car_end_s;
			end_s.car_mesh_number = car_mesh_number;
			Vector3 position = transform.position;
			position.y = -1000f;
			transform.position = position;
			destroy_time = 1;
		}
	}

	/// <summary>
	/// Each emitter starts as hp drops below 0.4, 0.25 and 0.1. All are switched off only at hp 0.5
	/// or above; between these, an emitter keeps its previous state.
	/// </summary>
	public virtual void damage_ef()
	{
		if (damage_rel < 10)
		{
			damage_rel++;
		}
		if (!(hp >= 0.4f))
		{
			damage_ef1_emit.emit = true;
		}
		if (!(hp >= 0.25f))
		{
			damage_ef2_emit.emit = true;
		}
		if (!(hp >= 0.1f))
		{
			damage_ef3_emit.emit = true;
		}
		if (!(hp < 0.5f))
		{
			damage_ef1_emit.emit = false;
			damage_ef2_emit.emit = false;
			damage_ef3_emit.emit = false;
		}
	}

	/// <summary>
	/// Holding W when the race starts counts as a good start unless first_speed reached the cap. A
	/// launch above 70% of base max speed also sets allow_speed_ef and adds a second bonus. With
	/// base 0.8775, a launch of 0.7 earns both bonuses.
	/// </summary>
	public virtual void start_race_now()
	{
		start_race = 1;
		GameObject.Find("sound_engine").SendMessage("play_engine_start");
		if (Input.GetKey("w") && finish == 0)
		{
			if (first_speed != base_max_speed)
			{
				speed = first_speed;
				gui_s.SendMessage("set_fast_text", "GOOD START!");
				add_bonus();
				if (!(speed <= base_max_speed * 0.7f))
				{
					allow_speed_ef = 1;
					add_bonus();
				}
			}
			else
			{
				gui_s.SendMessage("set_fast_text", "BAD START!");
			}
		}
		else
		{
			gui_s.SendMessage("set_fast_text", "BAD START!");
		}
	}

	/// <summary>
	/// Holding W charges first_speed by 0.01 per step, and releasing it drains 0.005 per step,
	/// within 0 to base_max_speed. With base 0.8775, about 88 steps of holding reach the cap, which
	/// start_race_now treats as a bad start.
	/// </summary>
	public virtual void first_speed_mode()
	{
		if (Input.GetKey("w") && finish == 0)
		{
			first_speed += 0.01f;
			my_wheel_smoke1_emit.emit = true;
			my_wheel_smoke2_emit.emit = true;
			tire_smoke1_emit.emit = true;
			tire_smoke2_emit.emit = true;
			my_controller_s.SendMessage("cam_quake", new Vector3(0.03f, 0.001f, 3f));
			wheels[2].transform.Rotate(first_speed * 10f, 0f, 0f);
			wheels[3].transform.Rotate(first_speed * 10f, 0f, 0f);
		}
		else
		{
			first_speed -= 0.005f;
			my_wheel_smoke1_emit.emit = false;
			my_wheel_smoke2_emit.emit = false;
			tire_smoke1_emit.emit = false;
			tire_smoke2_emit.emit = false;
		}
		if (!(first_speed >= 0f))
		{
			first_speed = 0f;
		}
		if (!(first_speed <= base_max_speed))
		{
			first_speed = base_max_speed;
		}
	}

	public virtual void finish_now()
	{
		finish = 1;
	}

	/// <summary>
	/// Every bonus adds the same fixed amount.
	/// </summary>
	public virtual void add_bonus()
	{
		bonus += bonus_value;
	}

	/// <summary>
	/// SendMessage calls the receiver at once. The first check therefore sees the lap count before
	/// "add_lap", and the later checks see it after.
	/// </summary>
	public virtual void lap_completed_event()
	{
		if (gui_s.curr_lap != 0)
		{
			Destroy(GameObject.FindGameObjectWithTag("tag_barrel_set"));
			create_barrels = 1;
		}
		GameObject.Find("gui").SendMessage("add_lap");
		// The leader bonus is given when this driver's name is first in the gui's places list on
		// any lap after the first.
		if (gui_s.places[0] == driver_name && gui_s.curr_lap != 0)
		{
			if (gui_s.curr_lap <= gui_s.max_lap)
			{
				gui_s.SendMessage("set_fast_text", "LEADER BONUS!");
			}
			add_bonus();
		}
		if (my_controller_s.need_laps != 1 && gui_s.curr_lap == gui_s.max_lap)
		{
			gui_s.SendMessage("set_fast_text", "LAST LAP!");
		}
		// Ammo and nitro are topped up to 3, or to the upgrade level if that is lower, only when 3
		// or fewer remain. For example, lvl_weapon 5 with 1 shot left gives 3, and with 4 left
		// nothing changes.
		if (shot <= 3)
		{
			if (lvl_weapon >= 3)
			{
				shot = 3;
			}
			else
			{
				shot = lvl_weapon;
			}
		}
		if (nitro_count <= 3)
		{
			if (lvl_nitro >= 3)
			{
				nitro_count = 3;
			}
			else
			{
				nitro_count = lvl_nitro;
			}
		}
		// Re-arms every ramp so each one can boost once more this lap.
		for (i = 0; i < all_tramplines.Length; i++)
		{
			all_tramplines[i].SendMessage("set_allow_jump");
		}
	}

	public virtual void refresh_volume()
	{
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100f;
	}

	/// <summary>
	/// Two rays start 1.5 units to each side and 2 units up and look 7 units ahead. If either hits
	/// anything, speed is capped at 0.6.
	/// </summary>
	public virtual void down_speed_collider()
	{
		corner_ray1 = my_ray(transform.position - transform.right * 1.5f + transform.up * 2f, transform.forward, 7f);
		corner_ray2 = my_ray(transform.position + transform.right * 1.5f + transform.up * 2f, transform.forward, 7f);
		if (corner_ray1.collider != null || corner_ray2.collider != null)
		{
			if (!(speed <= 0.6f))
			{
				speed = 0.6f;
			}
		}
	}
}
