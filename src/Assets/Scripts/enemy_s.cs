/*
 * Drives a computer-controlled race car along a route of tagged control points, shooting at the
 * player or at other such cars. Start localises the driver name, derives a car number from the
 * object name, fills the target list and scales the speed limits. FixedUpdate caches child parts
 * on its second call. Once start_race_now sets start_race, it steers toward
 * array_points[current_point], moves the body along a lagging rotation object, applies extra
 * gravity in the air, respawns a stuck car, and runs shot_system and damage_ef. OnTriggerStay and
 * OnCollisionStay fill all_trigger and ground during physics, and FixedUpdate reads and clears
 * them on its next step.
 */
using UnityEngine;
using System;

[Serializable]
public class enemy_s : MonoBehaviour {
	
	[Header(">>>>>---GAMEPLAY VARIABLES")]
	
	public string driver_name;
	
	/// <summary>
	/// Shared loop counter reused by Start, FixedUpdate, track_init, OnTriggerStay and shot_system,
	/// so no loop over it may call another of these methods.
	/// </summary>
	private int i;
	
	private GameObject[] all_points;
	private GameObject[] all_points1;
	private GameObject[] all_points2;
	private GameObject[] all_points3;
	private GameObject[] all_points4;
	private GameObject[] all_points5;
	private int i2;
	/// <summary>
	/// Index into array_points of the point being driven toward; it wraps to 0 after points_count -
	/// 1.
	/// </summary>
	private int current_point;
	/// <summary>
	/// The route actually driven, indexed by control-point index. array_points1 to array_points5
	/// hold alternative positions for the same indices, which can overwrite single entries as the
	/// car advances. The size of 200 caps the number of control points.
	/// </summary>
	private Vector3[] array_points = new Vector3[200];
	private Vector3[] array_points1 = new Vector3[200];
	private Vector3[] array_points2 = new Vector3[200];
	private Vector3[] array_points3 = new Vector3[200];
	private Vector3[] array_points4 = new Vector3[200];
	private Vector3[] array_points5 = new Vector3[200];
	private int[] array_turn = new int[200];
	private int points_count;
	private control_point_part_s curr_point_s;
	private int index_value;
	private Vector3 to_look;
	private Rigidbody my_rigidbody;
	/// <summary>
	/// Position of the last control point passed, used for respawning. It stays Vector3.zero until
	/// the first point is passed, and then respawn falls back to the finish.
	/// </summary>
	private Vector3 save_point;
	/// <summary>
	/// Counts consecutive slow or below-ground steps; reaching 200 triggers a respawn.
	/// </summary>
	private int reset_position;
	private Vector3 pre_pos;
	private Vector3 curr_pos;
	private Vector3 speed_pos;
	/// <summary>
	/// Cycles 1..5 so that position is sampled at counts 1 and 5, four fixed steps apart.
	/// </summary>
	private int pos_rel;
	
	/// <summary>
	/// Sum of absolute x, y and z movement over those four steps, used only for stuck detection.
	/// </summary>
	private float abs_speed;
	
	
	/// <summary>
	/// Current speed cap, recomputed every racing step from max_car_speed and speed_correction.
	/// </summary>
	private float max_speed;
	public float max_car_speed;
	public float acceleration;
	
	/// <summary>
	/// Counts up to 10; wheel animation, steering and shooting start once it reaches 2.
	/// </summary>
	private int step;
	/// <summary>
	/// Front-wheel steer angle in degrees, clamped to -40..40 and eased toward twice the heading
	/// error.
	/// </summary>
	private float q;
	
	/// <summary>
	/// 1..5 from the object name; selects the per-car control-point tag. It stays 0 for any other
	/// name.
	/// </summary>
	private int car_number;
	
	public float player_is_target_random;
	public bool attack_only_player;
	
	public float shot_rel;
	
	private int start_in_step;
	
	private int close_to_point;
	
	private Vector3 dir;
	
	private RaycastHit grave_ray;
	
	/// <summary>
	/// Separate instance of rot_obj whose forward axis drives movement. It follows the body's yaw
	/// with lag set by skid_balance, which makes the car drift.
	/// </summary>
	private GameObject my_rot_obj;
	
	/// <summary>
	/// Set to 1 by OnCollisionStay on contact with "road", read by the next FixedUpdate and then
	/// cleared.
	/// </summary>
	private int ground;
	
	/// <summary>
	/// Fraction of the remaining heading gap my_rot_obj closes each step; 0.1 closes 10% per step.
	/// </summary>
	public float skid_balance = 0.1f;
	
	public int car_mesh_number;
	
	private GameObject[] wheels = new GameObject[4];
	private GameObject wheel1;
	private GameObject wheel2;
	private Component[] my_children;
	
	
	/// <summary>
	/// Set when the finish trigger is touched; it serves as the arrival test for control point 0.
	/// </summary>
	private int coll_with_finish;
	
	private player_car_s player_car_s;
	
	private controller_s controller_s;
	
	private GameObject cannon;
	private Quaternion cannon_rot;
	public int my_cannon;
	
	public float my_armor;
	
	/// <summary>
	/// Slot 0 is the player car and the following slots are the other tagged enemies;
	/// enemy_arr_count is the number of filled slots, starting at 1 for the player.
	/// </summary>
	private GameObject[] targets = new GameObject[5];
	private enemy_car_end_s car_end_s;
	private GameObject[] all_enemy;
	private int enemy_arr_count = 1;
	
	private GameObject curr_target;
	private int target_rel;
	
	private float target_dist;
	private RaycastHit[] target_ray = new RaycastHit[5];
	private GameObject[] target_in_ray = new GameObject[5];
	private int in_ray_count;
	private float random_enemy;
	
	/// <summary>
	/// Randomised number of steps between targeting passes.
	/// </summary>
	private float my_shot_rel;
	/// <summary>
	/// 0 when idle; otherwise a step counter for a firing sequence, with shots at fixed counts per
	/// cannon.
	/// </summary>
	private int start_shot;
	private GameObject bullet_point;
	
	
	public float hydra;
	
	
	
	[Header(">>>>>---CONTROL VARIABLES")]
	
	public float speed;
	
	public Vector2 my_2d_pos;
	
	public GameObject rot_obj;
	
	public GameObject[] meshes;
	
	public GameObject bullet1;
	public GameObject bullet2;
	public GameObject bullet3;
	public GameObject bullet4;
	public GameObject bullet5;
	/// <summary>
	/// Control points passed plus a random start offset below 0.1; it is compared against the
	/// player's value for speed balancing, barrels and target choice.
	/// </summary>
	public float passed_point;
	/// <summary>
	/// Nonzero switches FixedUpdate to the coasting branch.
	/// </summary>
	public int was_finish;
	
	public GameObject[] bullets_flash = new GameObject[5];
	private GameObject bullet;
	
	private Collider my_collider_obj;
	
	public GameObject end;
	public GameObject big_exp;
	
	/// <summary>
	/// Full health is 1; damage effects start below 0.4, 0.25 and 0.1, and 0 or less wrecks the
	/// car.
	/// </summary>
	public float hp = 1;
	private GameObject mesh_for_b5;
	private Renderer mesh_for_b5_rend;
	private int shock_time;
	private Collider curr_trigger;
	
	private GameObject[] base_control_points = new GameObject[200];
	/// <summary>
	/// control_collider[k] is the collider of control point k's base object; touching it counts as
	/// arriving at that point.
	/// </summary>
	private Collider[] control_collider = new Collider[200];
	
	/// <summary>
	/// Up to 10 distinct triggers touched since the last FixedUpdate; trigger_count is the next
	/// free slot.
	/// </summary>
	private Collider[] all_trigger = new Collider[10];
	private int trigger_count;
	private int in_array;
	private Vector3 ray_start_point;
	
	/// <summary>
	/// Extra downward velocity added per airborne step. It grows by 0.07 per step and stops growing
	/// once it reaches 4 or more.
	/// </summary>
	private float grave;
	/// <summary>
	/// Racing steps since the last ramp boost; a boost needs more than 100.
	/// </summary>
	private int one_tramplin;
	
	private int time_in_air;
	
	public float speed_correction;
	
	private float base_max_speed;
	private float hp_down_coll = 0.005f;
	
	private ParticleEmitter damage_ef1_emit;
	private ParticleEmitter damage_ef2_emit;
	private ParticleEmitter damage_ef3_emit;
	/// <summary>
	/// Throttles collision damage: damage_ef raises it to at most 10, and OnCollisionStay needs it
	/// above 3 before damaging and then resets it.
	/// </summary>
	private int damage_rel;
	private int start_race;
	
	private GameObject gui;
	
	private float base_acceleration;
	
	public GameObject[] sound_weapon = new GameObject[5];
	private float sound_value;
	private GameObject my_sound_weapon;
	
	public GameObject sound_car_exp;
	private GameObject my_sound_car_exp;
	
	/// <summary>
	/// Counts FixedUpdate calls so the child lookup runs exactly once, on the second call.
	/// </summary>
	private int init_step;
	
	string language;
	
	
	
	/// <summary>
	/// Runs once before the race. Every later method depends on car_number, targets, the speed
	/// limits and the controller and player references set here.
	/// </summary>
	public virtual void Start(){
		// Scales the firing randomness down by 20% and rounds up, e.g. 50 becomes 40 and 7 becomes
		// Ceil(5.6) = 6.
		shot_rel = Mathf.Ceil(((shot_rel * 0.8f)));
		language = PlayerPrefs.GetString("language");
		// Replaces a fixed set of driver names with display names when the "language" preference
		// is "rus"; names not listed stay unchanged.
		if(language == "rus"){
			if(driver_name == "Samuel"){driver_name = "Самуэль";}
			if(driver_name == "BlackJack"){driver_name = "Чёрный-Джек";}
			if(driver_name == "Ali"){driver_name = "Али";}
			if(driver_name == "Garry"){driver_name = "Гарри";}
			if(driver_name == "Jason"){driver_name = "Джейсон";}
			if(driver_name == "Bob"){driver_name = "Бобби";}
			if(driver_name == "Grog"){driver_name = "Грог";}
			if(driver_name == "Frank"){driver_name = "Фрэнк";}
			if(driver_name == "Graver"){driver_name = "Гравер";}
			if(driver_name == "Mr.Fego"){driver_name = "Мр.Фего";}
			if(driver_name == "Frad"){driver_name = "Фредди";}
			if(driver_name == "Freddy"){driver_name = "Фредди";}
			if(driver_name == "JoJo"){driver_name = "Жо-Жо";}
			if(driver_name == "Thomas"){driver_name = "Томми";}
			if(driver_name == "Todd"){driver_name = "Тодд";}
			if(driver_name == "DarkHank"){driver_name = "Тёмный-Хэнк";}
			if(driver_name == "DarkJoe"){driver_name = "Тёмный-Джо";}
			if(driver_name == "DarkKing"){driver_name = "Тёмный-Царь";}
			if(driver_name == "DarkKen"){driver_name = "Тёмный-Кен";}
			if(driver_name == "DarkMax"){driver_name = "Тёмный-Макс";}
			if(driver_name == "Ken"){driver_name = "Кен";}
			if(driver_name == "C.Warrior"){driver_name = "К.Воин";}
		}
		
		// Object names map to car numbers 1..5, which select the "tag_control_point" + number
		// route in track_init.
		if(gameObject.name == "enemy_car"){ car_number = 1;}
		if(gameObject.name == "enemy_car 1"){ car_number = 2;}
		if(gameObject.name == "enemy_car 2"){ car_number = 3;}
		if(gameObject.name == "enemy_car 3"){ car_number = 4;}
		if(gameObject.name == "enemy_car 4"){ car_number = 5;}
	
		// The first targeting pass waits 30 plus up to shot_rel steps; later passes use 40 plus up
		// to shot_rel.
		my_shot_rel = 30 + (shot_rel * UnityEngine.Random.value);
		controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
	// Random start offset below 0.1; it changes the Ceil comparison in FixedUpdate, as worked
	// there.
	passed_point = UnityEngine.Random.value * 0.1f;
	my_rot_obj = Instantiate(rot_obj, transform.position, transform.rotation) as GameObject;
	my_rot_obj.name = "rot_obj_for_car" + (car_number);
	// Keeps only the mesh at car_mesh_number, which must be a valid index into meshes.
	for(i = 0; i < meshes.Length; i++){
		if(i != car_mesh_number){
			Destroy(meshes[i]);
		}
	}
	player_car_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
	targets[0] =  GameObject.Find("player_car");
	all_enemy = GameObject.FindGameObjectsWithTag("tag_enemy");
	// Fills slots from 1 upward with every enemy-tagged object except this one.
	for(i = 0; i < all_enemy.Length; i++){
		if(all_enemy[i] != gameObject){
			targets[enemy_arr_count] = all_enemy[i];
			enemy_arr_count++;
		}
	}
	gui = GameObject.Find("gui");
	
	// Combined with the next scaling, top speed ends at 0.646 of the inspector value (1.0 becomes
	// 0.646), while acceleration is scaled by 0.68 only.
	max_car_speed = max_car_speed * 0.68f;
	acceleration = acceleration * 0.68f;
	
	max_car_speed = max_car_speed * 0.95f;
	max_speed = max_car_speed;
	// Kept so FixedUpdate can switch between the base acceleration and 1.3 times it each step.
	base_acceleration = acceleration;
	sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
	// Half the time the car starts at full speed; otherwise it starts at a random speed below the
	// cap.
	speed = UnityEngine.Random.value * max_speed;
	if(UnityEngine.Random.value > 0.5f){ speed = max_speed;}
}

    public virtual void FixedUpdate() {
		init_step++;
	// Caches wheels, steering wheels, cannon, bullet point, shock overlay and damage emitters by
	// child name. Child cannons numbered other than my_cannon are destroyed. This runs before the
	// race gate, so the cache exists once racing starts.
	if(init_step == 2){
		my_children = gameObject.GetComponentsInChildren(typeof(Transform));
		
		for(i = 0; i < my_children.Length; i++){
			if(my_children[i].name == "wheel1"){ wheels[0] = my_children[i].gameObject;}
			if(my_children[i].name == "wheel2"){ wheels[1] = my_children[i].gameObject;}
			if(my_children[i].name == "wheel3"){ wheels[2] = my_children[i].gameObject;}
			if(my_children[i].name == "wheel4"){ wheels[3] = my_children[i].gameObject;}
			if(my_children[i].name == "wheel1_"){ wheel1 = my_children[i].gameObject;}
			if(my_children[i].name == "wheel2_"){ wheel2 = my_children[i].gameObject;}
			if(my_children[i].name == "cannons"){ cannon = my_children[i].gameObject;}
			for(i2 = 0; i2 < 5; i2++){
				if(my_children[i].name == "cannon" + ((i2 + 1).ToString())){
					if(i2 + 1 != my_cannon){Destroy(my_children[i].gameObject);}
				}
			}
			if(my_children[i].name == "bullet_point"){ bullet_point = my_children[i].gameObject;}
			if(my_children[i].name == "mesh_for_b5"){ mesh_for_b5 = my_children[i].gameObject;}
			if(my_children[i].name == "damage_ef1"){ damage_ef1_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;}
			if(my_children[i].name == "damage_ef2"){ damage_ef2_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;}
			if(my_children[i].name == "damage_ef3"){ damage_ef3_emit = my_children[i].GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;}
			
		}
		
		my_collider_obj = meshes[car_mesh_number].GetComponent<Collider>();
		mesh_for_b5_rend = mesh_for_b5.GetComponent(typeof(Renderer)) as Renderer;
		mesh_for_b5_rend.enabled = false;
	}
	
	if(start_race == 1){
		
		// Rubber-banding. With passed_point 3.05, Ceil gives 4, minus 1 gives 3, which is at least
		// a player value of 3, so the car counts as ahead and is capped below max_car_speed. A car
		// behind gets a higher cap and 1.3 times the acceleration.
		if(Mathf.Ceil(passed_point) - 1 >= Mathf.Ceil(player_car_s.passed_point)){
			max_speed = max_car_speed - (max_car_speed * speed_correction);
			acceleration = base_acceleration;
		}
		else{
			max_speed = max_car_speed + (max_car_speed * speed_correction);
			acceleration = base_acceleration * 1.3f;
		}
		
		if(was_finish == 0){
			// The first racing step fetches the rigidbody and builds the route; track_init relies
			// on the car_number set in Start.
			if(start_in_step == 0){
				start_in_step = 1;
				my_rigidbody = gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
				track_init();
			}
			
			if(step < 10){step++;}
			if(step >= 2){
				// Mesh 2 spins its rear wheels about z; every other mesh spins all four about x.
				if(car_mesh_number == 2){
					wheels[0].transform.Rotate(10,0,0);
					wheels[1].transform.Rotate(10,0,0);
					wheels[2].transform.Rotate(0,0,10);
					wheels[3].transform.Rotate(0,0,10);
				}
				else{
					for(i = 0; i < 4; i++){
						wheels[i].transform.Rotate(10,0,0);
					}
				}
				
				if(q > 40){ q = 40;}
				if(q < -40){ q = -40;}
				// Resets the steering wheel, then turns it by -q about y, or about z for meshes 0
				// and 5. wheel2 copies wheel1's world rotation.
				wheel1.transform.localRotation = Quaternion.Euler(0,0,0);
				if(car_mesh_number == 6 ){ wheel1.transform.Rotate(0,-q,0);}
				if(car_mesh_number == 5 ){ wheel1.transform.Rotate(0,0,-q);}
				if(car_mesh_number == 4 ){ wheel1.transform.Rotate(0,-q,0);}
				if(car_mesh_number == 3 ){ wheel1.transform.Rotate(0,-q,0);}
				if(car_mesh_number == 2 ){ wheel1.transform.Rotate(0,-q,0);}
				if(car_mesh_number == 1 ){ wheel1.transform.Rotate(0,-q,0);}
				if(car_mesh_number == 0 ){ wheel1.transform.Rotate(0,0,-q);}
				wheel2.transform.rotation = wheel1.transform.rotation;
				
				// Bearing to the current point in degrees, measured from +z toward +x and folded
				// into 0..360. A point directly along +x gives Atan2(1, 0) = 90.
				var new_rot = (Mathf.Atan2(array_points[current_point].x - transform.position.x, array_points[current_point].z - transform.position.z)) * (180 / Mathf.PI);
				if(new_rot < 0){ new_rot = new_rot + 360;}
				if(new_rot > 360){ new_rot = new_rot - 360;}
				// Doubles the heading error, and q moves 10% of the way toward it per step. With a
				// heading of 100 and a bearing of 90, del_rot is 20 and q goes from 0 to 2.
				var del_rot = ((transform.rotation.eulerAngles.y) - (new_rot)) * 2;
				q = q - ((q - del_rot) / 10);
			
				shot_system();
				damage_ef();
			}
			
			pos_rel++;
			if(pos_rel == 1){ pre_pos = transform.position;}
			if(pos_rel == 5){
				curr_pos = transform.position;
				speed_pos = curr_pos - pre_pos;
				abs_speed = Mathf.Abs(speed_pos.x) + Mathf.Abs(speed_pos.y) + Mathf.Abs(speed_pos.z);
				pos_rel = 0;
			}
			
			// Below 0.2 the car gains full acceleration per step and above it 0.35 of that; with
			// acceleration 0.01, 0.1 becomes 0.11 and 0.5 becomes 0.5035. It can overshoot the cap
			// by one increment, and any excess above the cap bleeds off at 0.01 per step.
			if(speed < max_speed){
				if(speed < 0.2f){
				if(speed < max_speed){ speed = speed + (acceleration * 1f);}
				}
				else{
				if(speed < max_speed){ speed = speed + (acceleration * 0.35f);}
				}
			}
			if(speed > max_speed){ speed = speed - 0.01f;}
			
			dir = Vector3.zero;
			
			// In the air, grave is added to the velocity every step, so the fall speeds up.
			// Landing after more than 20 airborne steps costs 30% of speed.
			if(ground == 0 ){
				if(grave < 4){ grave = grave + 0.07f;}
				my_rigidbody.velocity = my_rigidbody.velocity + new Vector3(0,-grave,0);
				time_in_air++;
			}
			else{
				if(time_in_air > 20){ speed = speed * 0.7f;}
				time_in_air = 0;
				grave = 0; 
			}
			
			// Cleared here so that only contacts reported by OnCollisionStay before the next step
			// count as grounded.
			ground = 0;
			
			// The target is flattened to the car's height so the body only yaws; it turns 5% of
			// the way per step.
			to_look = new Vector3(array_points[current_point].x, transform.position.y, array_points[current_point].z) - transform.position;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(to_look), 0.05f);
			
			dir += transform.forward * speed;
			// Movement follows my_rot_obj's forward axis rather than the body's, and speed is the
			// distance per fixed step.
			my_rigidbody.MovePosition(transform.position + (my_rot_obj.transform.forward * speed));
			
			// Points other than 0 are reached when their base collider is among this step's
			// triggers; point 0 is reached by touching the finish.
			close_to_point = 0;
			if(current_point != 0){
				for(i = 0; i < 10; i++){
					if(all_trigger[i] == control_collider[current_point]){
						close_to_point = 1;
					}
				}
			}
			else if(coll_with_finish == 1){
				close_to_point = 1;
			}
			coll_with_finish = 0;
			
			// Emptied every step so that arrival is judged only on triggers touched since the last
			// step.
			trigger_count = 0;
			for(i = 0; i < 10; i++){
				all_trigger[i] = null;
			}
			
			// Passing a point advances the count, saves the respawn position and wraps the index
			// at points_count.
			if(close_to_point == 1){
				close_to_point = 0;
				
				passed_point += 1;
				save_point = array_points[current_point];
				current_point++;
				if(current_point == points_count){current_point = 0;}
				
				// With a 35% chance, the next point's position is permanently replaced by the same
				// index from one of the five alternative sets. point_rel is 1..5, and is 0 only
				// when Random.value is exactly 0, in which case nothing is swapped.
				var point_rel =(int) Mathf.Ceil(UnityEngine.Random.value * 5);
				if(UnityEngine.Random.value > 0.65f){
					
					if(point_rel == 1){array_points[current_point] = array_points1[current_point];}
					if(point_rel == 2){array_points[current_point] = array_points2[current_point];}
					if(point_rel == 3){array_points[current_point] = array_points3[current_point];}
					if(point_rel == 4){array_points[current_point] = array_points4[current_point];}
					if(point_rel == 5){array_points[current_point] = array_points5[current_point];}
					
				}
			}
			
			// If the car moves less than 0.3 over four steps, or sits below y = 0, for 200
			// straight steps, it stops and reappears at save_point or 5 units above the finish.
			// This also returns a wrecked car parked far below the track.
			if(abs_speed < 0.3f || transform.position.y < 0){
				reset_position++;
				if(reset_position == 200){
					reset_position = 0;
					speed = 0;
					
					if(save_point != Vector3.zero){
						transform.position = save_point;
					}
					else{
						transform.position = GameObject.Find("finish").transform.position + new Vector3(0,5,0);
					}
				}
			}
			else{ reset_position = 0;}
			// The rot object tracks position exactly, eases toward the body's rotation and is then
			// flattened to yaw only.
			my_rot_obj.transform.position = transform.position;
			my_rot_obj.transform.rotation = Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation, skid_balance);
			my_rot_obj.transform.rotation = Quaternion.Euler(0,my_rot_obj.transform.rotation.eulerAngles.y,0);
		}
		else{ //was_finish = 1
			// After finishing, the car coasts down by 0.005 per step, is pulled down by a constant
			// 1 per step and is unconstrained so it can tumble. This relies on my_rigidbody having
			// been fetched in an earlier racing step.
			trigger_count = 0;
			if(speed > 0){ speed = speed - 0.005f;}
			if(speed < 0){ speed = 0;}
		
			my_rigidbody.velocity = my_rigidbody.velocity + new Vector3(0,-1,0);
			ground = 0;
			my_rigidbody.constraints = RigidbodyConstraints.None;
			my_rigidbody.MovePosition(transform.position + (my_rot_obj.transform.forward * speed));
		}
		
		// While shocked, the overlay texture jitters every step. At 295, five steps after the hit,
		// my_rot_obj gets a random yaw so the car veers; the overlay hides at 0.
		if(shock_time > 0){
			shock_time--;
			mesh_for_b5_rend.material.mainTextureOffset = mesh_for_b5_rend.material.mainTextureOffset - new Vector2(0.3f,0.3f);
			mesh_for_b5_rend.material.mainTextureOffset = mesh_for_b5_rend.material.mainTextureOffset + new Vector2(UnityEngine.Random.value * 0.6f,UnityEngine.Random.value * 0.6f);
			if(shock_time == 295){
				my_rot_obj.transform.Rotate(0, UnityEngine.Random.value * 360,0);
			}
			
			if(shock_time == 0){
				mesh_for_b5_rend.enabled = false;
			}
		}
		
		// Spawns the explosion sound (removed after 3 s), a wreck carrying this mesh number and an
		// explosion parented to the wreck. The car itself is not destroyed: it is moved to y =
		// -1000, clamped to -500 below, and its hp is reset to 1.
		if(hp <= 0){
			
			my_sound_car_exp = Instantiate(sound_car_exp, transform.position, transform.rotation) as GameObject;
			(my_sound_car_exp.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
			Destroy(my_sound_car_exp, 3);
			
			car_end_s = (Instantiate(end, transform.position, transform.rotation) as GameObject).GetComponent("enemy_car_end_s") as enemy_car_end_s;
			car_end_s.car_mesh_number = car_mesh_number;
			(Instantiate(big_exp, transform.position, transform.rotation) as GameObject).transform.parent = car_end_s.gameObject.transform;
			
			var position = transform.position; position.y = -1000; transform.position = position;
			
			
			hp = 1;
		}
		
		one_tramplin++;
	}
	
	// Runs on every call, including before the race starts.
	if(transform.position.y < -500){
		var position = transform.position; position.y = -500; transform.position = position;
	}
	
	}
	
	/// <summary>
	/// Builds the route from this car's control-point tag, ordering points by their index field
	/// into array_points, array_turn and control_collider. It sorts by scanning all points once per
	/// index, so the work grows with the square of the count. Indices must run 0..points_count-1
	/// with at most 200 points. Each alternative set is read using the main set's count, so every
	/// set must hold at least as many points.
	/// </summary>
	public virtual void track_init(){
		all_points = GameObject.FindGameObjectsWithTag("tag_control_point" + car_number);
		
		base_control_points = GameObject.FindGameObjectsWithTag("tag_control_point");
		
		points_count = all_points.Length;
		for(i2 = 0; i2 < points_count; i2++){
			for(i = 0; i < points_count; i++){
				curr_point_s = all_points[i].GetComponent("control_point_part_s") as control_point_part_s;
				if(curr_point_s.index == i2){
					array_points[i2] = all_points[i].transform.position;
					array_turn[i2] = curr_point_s.turn;
					
					control_collider[i2] = curr_point_s.my_base.GetComponent(typeof(Collider)) as Collider;
				}
			}
		}
		
		all_points1 = GameObject.FindGameObjectsWithTag("tag_control_point1");
		for(i2 = 0; i2 < points_count; i2++){
			for(i = 0; i < points_count; i++){
				curr_point_s = all_points1[i].GetComponent("control_point_part_s") as control_point_part_s;
				if(curr_point_s.index == i2){
					array_points1[i2] = all_points1[i].transform.position;
				}
			}
		}
		
		all_points2 = GameObject.FindGameObjectsWithTag("tag_control_point2");
		for(i2 = 0; i2 < points_count; i2++){
			for(i = 0; i < points_count; i++){
				curr_point_s = all_points2[i].GetComponent("control_point_part_s") as control_point_part_s;
				if(curr_point_s.index == i2){
					array_points2[i2] = all_points2[i].transform.position;
				}
			}
		}
		
		all_points3 = GameObject.FindGameObjectsWithTag("tag_control_point3");
		for(i2 = 0; i2 < points_count; i2++){
			for(i = 0; i < points_count; i++){
				curr_point_s = all_points3[i].GetComponent("control_point_part_s") as control_point_part_s;
				if(curr_point_s.index == i2){
					array_points3[i2] = all_points3[i].transform.position;
				}
			}
		}
		
		all_points4 = GameObject.FindGameObjectsWithTag("tag_control_point4");
		for(i2 = 0; i2 < points_count; i2++){
			for(i = 0; i < points_count; i++){
				curr_point_s = all_points4[i].GetComponent("control_point_part_s") as control_point_part_s;
				if(curr_point_s.index == i2){
					array_points4[i2] = all_points4[i].transform.position;
				}
			}
		}
		
		all_points5 = GameObject.FindGameObjectsWithTag("tag_control_point5");
		for(i2 = 0; i2 < points_count; i2++){
			for(i = 0; i < points_count; i++){
				curr_point_s = all_points5[i].GetComponent("control_point_part_s") as control_point_part_s;
				if(curr_point_s.index == i2){
					array_points5[i2] = all_points5[i].transform.position;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Casts from start_pos along dir, normalised, up to dist and draws debug rays. If nothing is
	/// hit it returns a default hit whose collider and rigidbody are null.
	/// </summary>
	public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist){
		Debug.DrawRay(start_pos, ((start_pos + dir) - start_pos).normalized * dist, Color.white);
		Debug.DrawRay(start_pos, ((start_pos + dir) - start_pos).normalized * 0.1f, Color.blue);
		var hit = new RaycastHit();
		var grave_hit = new RaycastHit();
		Physics.Raycast(start_pos, ((start_pos + dir) - start_pos).normalized, out  hit, dist);
		return hit;
	}
	
	/// <summary>
	/// Road contact marks the car grounded. Any other contact except a ramp drags speed above 0.3
	/// and costs hp_down_coll when damage_rel allows.
	/// </summary>
	public virtual void OnCollisionStay(Collision coll){
		if(coll.gameObject.name == "road"){ ground = 1;}
		else{
			if(coll.gameObject.name != "tramplin"){
				if(speed > 0.3f){speed = speed - 0.01f;}
				
				if(speed > 0.1f && damage_rel > 3){
					damage_rel = 0;
					hp = hp - hp_down_coll;
				}
			}
			// A ramp multiplies speed by 1.5, at most once per 100 racing steps.
			if(coll.gameObject.name == "tramplin" && one_tramplin > 100){
				speed = speed * 1.5f;
				one_tramplin = 0;
			}
			
			// When ahead of the player, hitting a barrel sends it "up" with the current speed and
			// costs 0.3 hp, on top of the scraping damage above; otherwise the barrel is
			// destroyed.
			if(coll.gameObject.name == "barrel"){
				if(passed_point > player_car_s.passed_point){
					coll.gameObject.SendMessage("up", speed);
					hp = hp - 0.3f;
				}
				else{
					Destroy(coll.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Records each distinct trigger touched during this physics step once, at most 10. FixedUpdate
	/// reads and clears the list on its next call.
	/// </summary>
	public virtual void OnTriggerStay(Collider other){
		if(other.name == "finish"){
			coll_with_finish = 1;
		}
		in_array = 0;
		for(i = 0; i < 10; i++){
			if(all_trigger[i] == other){
				in_array = 1;
			}
		}
		if(in_array == 0){
			
			all_trigger[trigger_count] = other;
			trigger_count++;
		}
		
	}
	
	/// <summary>
	/// Runs once per racing step. Every my_shot_rel steps it picks a target; on every step it aims
	/// the cannon and advances any firing sequence.
	/// </summary>
	public virtual void shot_system(){
		target_rel++;
		if(target_rel > my_shot_rel){
			target_rel = 0;
			in_ray_count = 0;
			my_shot_rel = 40 + (shot_rel * UnityEngine.Random.value);
			ray_start_point = transform.position;
			// A target counts as visible when a 100-unit ray toward it first hits a rigidbody with
			// the target's name.
			if(attack_only_player == false){
				for(i = 0; i < enemy_arr_count; i++){
					target_ray[i] = my_ray(ray_start_point, targets[i].transform.position - ray_start_point, 100);
					if(target_ray[i].rigidbody != null && target_ray[i].rigidbody.name == targets[i].name){
						target_in_ray[in_ray_count] = targets[i];
						in_ray_count++;
					}
						
				}
			}
			if(attack_only_player == true){
				target_ray[0] = my_ray(ray_start_point, targets[0].transform.position - ray_start_point, 100);
					if(target_ray[0].rigidbody != null && target_ray[0].rigidbody.name == targets[0].name){
						target_in_ray[in_ray_count] = targets[0];
						in_ray_count++;
					}
			}
			if(in_ray_count > 0){
				// Picks a visible target uniformly: with 3 visible and a value of 0.5, Ceil(1.5) -
				// 1 = 1. With probability player_is_target_random it then prefers the player if
				// the player is visible.
				random_enemy = Mathf.Max(Mathf.Ceil(UnityEngine.Random.value * in_ray_count)- 1, 0);
				curr_target = target_in_ray[(int)random_enemy];
				if(player_is_target_random > UnityEngine.Random.value){
					for(i = 0; i < in_ray_count; i++){
						if((target_in_ray[i].GetComponent(typeof(Rigidbody)) as Rigidbody).name == "player_car"){
							curr_target = target_in_ray[i];
						}
					}
				}
			}
			
			// Does not fire at an enemy whose whole point count is not ahead of the player's, but
			// curr_target stays set, so the cannon keeps aiming at it.
			if(curr_target != null){
				start_shot = 1;
				if(curr_target.tag == "tag_enemy"){
					var curr_enemy = curr_target.GetComponent("enemy_s") as enemy_s;
					if(Mathf.Floor(curr_enemy.passed_point) <= Mathf.Floor(player_car_s.passed_point)){
						start_shot = 0;
					}
				}
			}
			
		}
		
		if(curr_target != null){
			// Cannon 3 turns 70% of the way toward the target per step and the others 30%.
			cannon_rot = Quaternion.LookRotation(curr_target.transform.position - cannon.transform.position);
			if(my_cannon == 3){
				cannon.transform.rotation = Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.7f);
			}
			else{
				cannon.transform.rotation = Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.3f);
			}
		}
		// Each step advances the sequence. Every cannon flashes at count 20, and every bullet is
		// sent its target and this car's name.
		if(start_shot > 0){
			start_shot++;
			
			if(start_shot == 20){ (Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation) as GameObject).transform.parent = bullet_point.transform;}
			
			// Cannon 1 fires three bullets at counts 20, 25 and 30, offset right, centre and left,
			// and ends at 38.
			if(my_cannon == 1){
				if(start_shot == 20){ 
					bullet = Instantiate(bullet1, bullet_point.transform.position + (bullet_point.transform.right * 0.25f), cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
					
				}
				if(start_shot == 25){
					bullet = Instantiate(bullet1, bullet_point.transform.position, cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
					
						my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				if(start_shot == 30){
					bullet = Instantiate(bullet1, bullet_point.transform.position + (bullet_point.transform.right * -0.25f), cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
					
						my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				if(start_shot == 38){
					start_shot = 0;
					curr_target = null;
				}
			}
			
			// Cannon 2 fires one bullet at count 20 and ends at 25.
			if(my_cannon == 2){
				if(start_shot == 20){
					bullet = Instantiate(bullet2, bullet_point.transform.position, cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				
				if(start_shot == 25){
					start_shot = 0;
					curr_target = null;
				}
			}
			
			// Cannon 3 fires at counts 20, 30 and 40, adding a flash for the later two, and ends
			// at 50.
			if(my_cannon == 3){
				if(start_shot == 20 || start_shot == 30 || start_shot == 40){
					bullet = Instantiate(bullet3, bullet_point.transform.position, cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
					if(start_shot > 20){ (Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation) as GameObject).transform.parent = bullet_point.transform;}
					my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				
				if(start_shot == 50){
					start_shot = 0;
					curr_target = null;
				}
			}
			
			// Cannon 4 fires right, centre and left at counts 20, 30 and 40 and ends at 50.
			if(my_cannon == 4){
				if(start_shot == 20){
					bullet = Instantiate(bullet4, bullet_point.transform.position + (bullet_point.transform.right * 0.3f), cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				if(start_shot == 30){
					bullet = Instantiate(bullet4, bullet_point.transform.position, cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
					(Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation) as GameObject).transform.parent = bullet_point.transform;
					my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				if(start_shot == 40){
					bullet = Instantiate(bullet4, bullet_point.transform.position + (bullet_point.transform.right * -0.3f), cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
					(Instantiate(bullets_flash[my_cannon - 1], bullet_point.transform.position, cannon.transform.rotation) as GameObject).transform.parent = bullet_point.transform;
					my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				
				if(start_shot == 50){
					start_shot = 0;
					curr_target = null;
				}
			}
			
			// Cannon 5 fires one bullet at count 20 and ends at 25.
			if(my_cannon == 5){
				if(start_shot == 20){
					bullet = Instantiate(bullet5, bullet_point.transform.position, cannon.transform.rotation) as GameObject;
					bullet.SendMessage("get_target", curr_target);
					bullet.SendMessage("get_main", gameObject.name);
						my_sound_weapon = Instantiate(sound_weapon[my_cannon - 1], transform.position, transform.rotation) as GameObject;
						(my_sound_weapon.GetComponent(typeof(AudioSource)) as AudioSource).volume = sound_value;
						my_sound_weapon.transform.parent = gameObject.transform;
						Destroy(my_sound_weapon, 2);
				}
				if(start_shot == 25){
					start_shot = 0;
					curr_target = null;
				}
			}
			
		}
	}
	
	/// <summary>
	/// Damage is divided by armour: a hit of 0.2 with my_armor 2 takes 0.1 hp.
	/// </summary>
	public virtual void hp_down(float hp_down_value){
		hp = hp - (hp_down_value / my_armor);
	}
	
	/// <summary>
	/// Same as hp_down, but if this hit leaves hp at or below 0 it shows a message, grants the
	/// player a bonus and a kill, and updates PlayerPrefs counters.
	/// </summary>
	public virtual void hp_down_by_player(float hp_down_value){
		hp = hp - (hp_down_value / my_armor);
		if(hp <= 0){
			// The language value "eng" gets the English message and any other value gets the
			// alternative text.
			if(language == "eng"){ gui.SendMessage("set_fast_text", "ATTACK BONUS!");}
			else{ gui.SendMessage("set_fast_text", "БОНУС ЗА АТАКУ!");}
			player_car_s.SendMessage("add_bonus");
			player_car_s.enemys_kills = player_car_s.enemys_kills + 1;
			
			PlayerPrefs.SetInt("first_blood", 1);
			PlayerPrefs.SetInt("gc_enemy_death", PlayerPrefs.GetInt("gc_enemy_death") + 1);
		}
	}
	
	/// <summary>
	/// Starts a 300-step shock that FixedUpdate counts down; it requires the overlay renderer
	/// cached on the second FixedUpdate.
	/// </summary>
	public virtual void bullet5_shock(){
		shock_time = 300;
		mesh_for_b5_rend.enabled = true;
	}
	
	/// <summary>
	/// Emitters switch on as hp falls below 0.4, 0.25 and 0.1, and all switch off only at 0.5 or
	/// above. Between those levels they keep their last state, so a car healed from 0.3 to 0.45
	/// still smokes.
	/// </summary>
	public virtual void damage_ef(){
		if(hp < 0.4f){damage_ef1_emit.emit = true;}
		if(hp < 0.25f){damage_ef2_emit.emit = true;}
		if(hp < 0.1f){damage_ef3_emit.emit = true;}
		if(hp >= 0.5f){
			damage_ef1_emit.emit = false;
			damage_ef2_emit.emit = false;
			damage_ef3_emit.emit = false;
		}
		
		if(damage_rel < 10){ damage_rel++;}
	}
	
	/// <summary>
	/// Called by other code to start the racing logic in FixedUpdate.
	/// </summary>
	public virtual void start_race_now(){ start_race = 1;}
	
	/// <summary>
	/// Rereads volume from PlayerPrefs; only sounds spawned afterwards use the new value.
	/// </summary>
	public virtual void refresh_volume(){ sound_value = PlayerPrefs.GetFloat("sound_value") / 100;}
}
