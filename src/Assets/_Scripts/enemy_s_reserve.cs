/*
 * Drives a computer-controlled race car that follows a route of control points, changes its speed
 * at turns, and fires a cannon at other cars. On its first physics step it reads its own point
 * route and five alternative point sets from tagged scene objects. Each FixedUpdate steers toward
 * the current point, sets a top speed from that point's turn value and moves the rigidbody along a
 * separately smoothed heading object. When the car nears the point it moves on and picks the next
 * point at random from the five sets. From the second step on, shot_system picks targets, aims and
 * fires. Setting was_finish nonzero switches to a coasting mode.
 */
using UnityEngine;

public class enemy_s_reserve : MonoBehaviour {
	
	/// <summary>
	/// Shared loop counters used by Start, FixedUpdate, track_init and shot_system, so a loop must
	/// not call another method that also uses them while it runs.
	/// </summary>
	private int i;
	private int i2;
	
	[Header(">>>>>---GAMEPLAY VARIABLES")]
	
	public string driver_name;
	
	//변수 선언
	private GameObject[] all_points;
	private GameObject[] all_points1;
	private GameObject[] all_points2;
	private GameObject[] all_points3;
	private GameObject[] all_points4;
	private GameObject[] all_points5;
	private int current_point;
	/// <summary>
	/// The route being driven. track_init fills it from this car's own tag, and each slot is later
	/// overwritten by one of array_points1..5 when the car reaches the slot before it. points_count
	/// must stay at or below 100.
	/// </summary>
	private Vector3[] array_points=new Vector3[100];
	private Vector3[] array_points1=new Vector3[100];
	private Vector3[] array_points2=new Vector3[100];
	private Vector3[] array_points3=new Vector3[100];
	private Vector3[] array_points4=new Vector3[100];
	private Vector3[] array_points5=new Vector3[100];
	/// <summary>
	/// Turn value per route index: 0 gives full max_car_speed, 1 gives half and 2 gives a fifth.
	/// Any other value keeps the previous max_speed.
	/// </summary>
	private int[] array_turn=new int[100];
	
	private int points_count;
	private control_point_part_s curr_point_s;
	private int index_value;
	
	private Vector3 to_look;
	
	private Rigidbody my_rigidbody;
	
	private Vector3 save_point;
	/// <summary>
	/// Counts consecutive steps with abs_speed under 0.3. At 100 the car is put back at save_point.
	/// </summary>
	private int reset_position;
	
	private Vector3 pre_pos;
	private Vector3 curr_pos;
	private Vector3 speed_pos;
	/// <summary>
	/// Cycles 1..5. pre_pos is sampled at 1, and the displacement is measured at 5, so it covers
	/// four steps.
	/// </summary>
	private int pos_rel;
	private float abs_speed;
	
	
	private float max_speed;
	public float max_car_speed;
	
	public float acceleration;
	
	
	private int car_number;
	
	//-----cannons----
	public float player_is_target_random;
	
	public bool attack_only_player;
	
	public float shot_rel;
	
	public float skid_balance=0.1f;
	
	public int car_mesh_number;
	
	private GameObject[] wheels=new GameObject[4];
	private GameObject wheel1;
	private GameObject wheel2;
	
	private Component[] my_children;
	
	/// <summary>
	/// Counts FixedUpdate calls up to 10. Child lookup runs once at 2, and wheel animation and
	/// shooting run from 2 on.
	/// </summary>
	private int step;
	/// <summary>
	/// Front-wheel steering angle, kept within ±40 degrees.
	/// </summary>
	private float q;
	
	
	/// <summary>
	/// Set by OnTriggerStay, then read and cleared by the next FixedUpdate.
	/// </summary>
	private int coll_with_finish;
	
	private player_car_s player_car_s;
	private controller_s controller_s;
	
	
	private int start_in_step;
	private int close_to_point;
	private Vector3 dir;
	private RaycastHit grave_ray;
	
	private GameObject my_rot_obj;
	

	/// <summary>
	/// Set to 1 by OnCollisionStay on Terrain contact and cleared each step, so the extra gravity
	/// applies only after a step with no terrain contact.
	/// </summary>
	private int ground;
	
	
	private GameObject cannon;
	private Quaternion cannon_rot;
	
	public int my_cannon;
	public int my_armor;
	
	private float my_shot_rel;
	
	/// <summary>
	/// Slot 0 holds the player. The remaining slots hold the other tag_enemy objects in order
	/// found, and enemy_arr_count is the next free slot. Five slots leave room for four other
	/// enemies.
	/// </summary>
	private GameObject[] targets=new GameObject[5];
	private GameObject[] all_enemy;
	private int enemy_arr_count=1;
	
	private GameObject curr_target;
	
	/// <summary>
	/// Steps counted since the last target selection. Compared against my_shot_rel.
	/// </summary>
	private int target_rel;
	private float target_dist;
	private RaycastHit[] target_ray=new RaycastHit[5];
	private GameObject[] target_in_ray=new GameObject[5];
	private int in_ray_count;
	
	
	private float random_enemy;
	
	/// <summary>
	/// 0 means idle. Otherwise it is a per-step counter that times the flash and bullets of the
	/// current burst.
	/// </summary>
	private int start_shot;
	
	private GameObject bullet_point;
	
	
	
	
	//---------------------- CONTROL VARIABLES ---------------------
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
	/// Starts at a random value below 0.1 and gains 1 per control point reached.
	/// </summary>
	public float passed_point;
	
	public int was_finish;
	
	public GameObject[] bullets_flash=new GameObject[5];
	
	
	private GameObject bullet;
	private Collider my_collider_obj;
	
	public float hp=1;
	
	private GameObject mesh_for_b5;
	private Renderer mesh_for_b5_rend;
	
	/// <summary>
	/// Steps left of the shock texture effect started by bullet5_shock.
	/// </summary>
	private int shock_time;
	
	public void Start () {
		// car_number selects this car's route tag in track_init. Names not listed leave it at 0.
		if(name=="enemy_car") car_number=1;
		
		if(name=="enemy_car 1") car_number=2;
		
		if(name=="enemy_car 2") car_number=3;
		
		if(name=="enemy_car 3") car_number=4;
		
		if(name=="enemy_car 4") car_number=5;
		
		
		// The first selection waits 30 to 30+shot_rel steps. Later waits use 40 in shot_system.
		my_shot_rel=30+shot_rel*Random.value;
		
		
		controller_s=GameObject.Find("controller").GetComponent("controller_s") as controller_s;
		
		
		passed_point=Random.value*0.1f;
		
		// Separate heading object. It copies the car's position, but its rotation only lerps
		// toward the car's by skid_balance each step. Movement uses its forward, so a smaller
		// skid_balance makes the car slide more through turns.
		my_rot_obj=(GameObject)Instantiate(rot_obj, transform.position, transform.rotation);
		my_rot_obj.name="rot_obj_for_car"+car_number;
		
		
		//버리기 
		for(i=0;i<meshes.Length-0;i++) { if(i!=car_mesh_number) Destroy(meshes[i]); }
		
		
		player_car_s=GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
		
		targets[0]=GameObject.Find("player_car");
		
		all_enemy=GameObject.FindGameObjectsWithTag("tag_enemy");
		// Every tagged enemy except this one is added after the player.
		for(i=0;i<all_enemy.Length;i++) {
			
			if(all_enemy[i]!=this.gameObject) { targets[enemy_arr_count]=all_enemy[i]; enemy_arr_count++; }
		}
		
		
	}
	
	
	public void FixedUpdate () {
		
		if(was_finish==0) {
		
		// Runs once on the first physics step. track_init needs car_number, which Start set.
		if(start_in_step==0) {
			start_in_step=1;
			
			my_rigidbody=this.gameObject.GetComponent<Rigidbody>();
			
			track_init();
			
			
		}
		
		if(step<10) step++;
		
		// Runs once. Child names must match exactly. mesh_for_b5 must exist, or the Renderer
		// lookup below fails.
		if(step==2) {
			
			my_children=this.gameObject.GetComponentsInChildren(typeof(Transform));
			
			for(i=0;i<my_children.Length;i++) {
				
				if(my_children[i].name=="wheel1") wheels[0]=my_children[i].gameObject;
				if(my_children[i].name=="wheel2") wheels[1]=my_children[i].gameObject;
				if(my_children[i].name=="wheel3") wheels[2]=my_children[i].gameObject;
				if(my_children[i].name=="wheel4") wheels[3]=my_children[i].gameObject;
				
				
				if(my_children[i].name=="wheel1_") wheel1=my_children[i].gameObject;
				if(my_children[i].name=="wheel2_") wheel2=my_children[i].gameObject;
				
				
				if(my_children[i].name=="cannons") cannon=my_children[i].gameObject;
				
				// Keeps only the child named "cannon"+my_cannon. For example, my_cannon 2 keeps
				// cannon2 and destroys cannon1, 3, 4 and 5.
				for(i2=0; i2<5;i2++) {
					if(my_children[i].name=="cannon"+(i2+1)) { if(i2+1!=my_cannon) Destroy(my_children[i].gameObject); }
				}
				
				
				
				if(my_children[i].name=="bullet_point") bullet_point=my_children[i].gameObject;
				
				if(my_children[i].name=="mesh_for_b5") mesh_for_b5=my_children[i].gameObject;
				
			}
			
			
			// Passed to each bullet through get_main.
			my_collider_obj=meshes[car_mesh_number].GetComponent<Collider>();
			
			
			mesh_for_b5_rend=mesh_for_b5.GetComponent<Renderer>();
			mesh_for_b5_rend.enabled=false;
			
			}
		
				
		
		if(step>=2) {
			
			// Mesh 2 gets this extra spin on top of the loop below. Its wheels 0 and 1 turn 20
			// degrees about X per step, and wheels 2 and 3 turn 10 about Z plus 10 about X.
			if(car_mesh_number==2) {
				wheels[0].transform.Rotate(10, 0,0);
				wheels[1].transform.Rotate(10, 0,0);
				
				wheels[2].transform.Rotate(0, 0,10);
				wheels[3].transform.Rotate(0, 0,10);
			}
			
			for(i=0; i<4;i++) {
				
			wheels[i].transform.Rotate(10, 0,0);
			
			}
			
			if(q>40) q=40;
			if(q<-40) q=-40;
			// Resets the wheel to straight, then applies -q about the axis this mesh uses: Z for
			// meshes 0 and 5, Y for the others. Other mesh numbers stay straight.
			wheel1.transform.localRotation=Quaternion.Euler(0, 0,0);
			
			                    if(car_mesh_number==6) wheel1.transform.Rotate(0, -(q), 0);
			                    if(car_mesh_number==5) wheel1.transform.Rotate(0, 0, -(q));
			                    if(car_mesh_number==4) wheel1.transform.Rotate(0, -(q),0);
			                    if(car_mesh_number==3) wheel1.transform.Rotate(0, -(q),0);
			                    if(car_mesh_number==2) wheel1.transform.Rotate(0, -(q), 0);
			                    if(car_mesh_number==1) wheel1.transform.Rotate(0, -(q),0);
			                    if(car_mesh_number==0) wheel1.transform.Rotate(0, 0, -(q));
			                   
			
			// The second front wheel copies the first one's world rotation.
			wheel2.transform.rotation=wheel1.transform.rotation;
			
			
			// Bearing to the current point in degrees, measured from +Z toward +X to match Unity
			// yaw. A point straight along +X gives 90. One along -X gives -90, which becomes 270.
			float new_rot=Mathf.Atan2(array_points[current_point].x-transform.position.x, array_points[current_point].z-transform.position.z)*57.29578f ;
			if(new_rot<0) new_rot+=360;
			if(new_rot>360) new_rot-=360;
			
			// Twice the gap between the current yaw and the bearing. For example, yaw 10 and
			// bearing 30 give -40, which steers the wheel by +40 through Rotate(0,-q,0).
			float del_rot=(transform.rotation.eulerAngles.y - new_rot)*2;
			
			
			// Eases q a tenth of the way toward del_rot. From q=0 toward -40, it goes to -4, then
			// -7.6, and so on.
			q-=(q-del_rot)/10;
			
			
			
			
			
			
			
			shot_system();
		}
			
		
		//--подсчет скорости
		pos_rel++;
		if(pos_rel==1) pre_pos=transform.position;
		// Manhattan length of the four-step displacement. A move of (0.3,0,0.4) gives 0.7.
		if(pos_rel==5) {
			
			speed_pos=transform.position-pre_pos;
			
			abs_speed=Mathf.Abs(speed_pos.x)+Mathf.Abs(speed_pos.y)+Mathf.Abs(speed_pos.z);
			
			pos_rel=0;
			
		}
		
		
		if(array_turn[current_point]==0) {
			max_speed=max_car_speed;
		}
		
		if(array_turn[current_point]==1) {
			max_speed=max_car_speed*(0.5f);
		}
		if(array_turn[current_point]==2) {
			max_speed=max_car_speed*(0.2f);
		}
		
		
		
		// Below 0.2, speed grows by the full acceleration each step, and above it by 35%. With
		// acceleration 0.01, 0.1 becomes 0.11 and 0.5 becomes 0.5035. Above max_speed, speed drops
		// 0.02 per step.
		if(speed<max_speed) {
			
		if(speed<0.2f) {	
		if(speed<max_speed) speed+=acceleration;
		} else {
		if(speed<max_speed) speed+=acceleration*0.35f;	
		}
		
		}
		if(speed>max_speed) speed-=0.02f;
		
		
		
		
		dir=Vector3.zero;
		
		
		// Extra downward pull while airborne, added to the rigidbody's own gravity.
		if(ground==0) my_rigidbody.velocity=(my_rigidbody.velocity+new Vector3(0, -4, 0));
		
		ground=0;
		
		
		// The target is flattened to the car's height so only yaw changes. The car turns 5% of the
		// way each step.
		to_look=new Vector3(array_points[current_point].x, transform.position.y, array_points[current_point].z)-transform.position;
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(to_look), 0.05f);
		
		
		
		dir+=transform.forward*speed;
		
		
		// speed is a distance per physics step, not per second.
		my_rigidbody.MovePosition(transform.position+my_rot_obj.transform.forward*speed);
		
		
		close_to_point=0;
		
		// Any point other than 0 counts as reached within 10 units in XZ of any of the five
		// variants at this index. Point 0 instead needs the finish trigger.
		if(current_point!=0) {
			if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(array_points1[current_point].x, array_points1[current_point].z))<10) close_to_point=1;
			if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(array_points2[current_point].x, array_points2[current_point].z))<10) close_to_point=1;
			if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(array_points3[current_point].x, array_points3[current_point].z))<10) close_to_point=1;
			if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(array_points4[current_point].x, array_points4[current_point].z))<10) close_to_point=1;
			if(Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(array_points5[current_point].x, array_points5[current_point].z))<10) close_to_point=1;
		} else {
			if(coll_with_finish==1) close_to_point=1;
		}
		
		coll_with_finish=0;
		
		
		if(close_to_point==1) {
			close_to_point=0;
			
			
			passed_point+=1;
			
			
			
			// save_point is where a stuck car is reset. Until the first point is passed it is
			// Vector3.zero.
			save_point=array_points[current_point];
			
			current_point++;
			// Wraps to 0, so a lap closes only through the finish trigger.
			if(current_point==points_count) current_point=0;
			
			int point_rel;
			
			// Picks a variant from 1 to 5. For example, Random.value 0.43 gives ceil(2.15)=3, so
			// variant set 3 is used.
			point_rel=(int)(Mathf.Ceil(Random.value*5));
			if(point_rel==1) array_points[current_point]=array_points1[current_point];
			if(point_rel==2) array_points[current_point]=array_points2[current_point];
			if(point_rel==3) array_points[current_point]=array_points3[current_point];
			if(point_rel==4) array_points[current_point]=array_points4[current_point];
			if(point_rel==5) array_points[current_point]=array_points5[current_point];
			
		}
		
		// A car slower than 0.3 per four steps for 100 consecutive steps is stopped and moved to
		// save_point.
		if(abs_speed<0.3f) {
			reset_position++;
			if(reset_position==100) {
				reset_position=0;
				speed=0;
				transform.position=save_point;
			}
			
		} else {
			reset_position=0;
		}
		
		
		my_rot_obj.transform.position=transform.position;
		
		my_rot_obj.transform.rotation=Quaternion.Lerp(my_rot_obj.transform.rotation, transform.rotation, skid_balance);
		
		// Keeps the heading object yaw-only after the lerp.
		my_rot_obj.transform.rotation=Quaternion.Euler(0, my_rot_obj.transform.rotation.eulerAngles.y, 0);
	
		} else {
			
			
			// Finished mode: speed drops 0.005 per step down to 0, gravity is lighter, and
			// rotation constraints are released. The heading object is no longer updated, so the
			// car coasts in a fixed direction. shot_system is not called here.
			if(speed>0) speed-=0.005f;
			if(speed<0) speed=0;
			
			my_rigidbody.velocity=(my_rigidbody.velocity+new Vector3(0, -1, 0));
		
			ground=0;
			
			my_rigidbody.constraints=RigidbodyConstraints.None;
			
			my_rigidbody.MovePosition(transform.position+my_rot_obj.transform.forward*speed);
			
			
		}
		
		
		
		// Runs in both modes. Each step shifts the texture offset by -0.3, then adds a random
		// 0..0.6 per axis, for a net jitter of ±0.3. The renderer is hidden when the count reaches
		// 0.
		if(shock_time>0) {
			
			shock_time-=1;
			
			
			mesh_for_b5_rend.material.mainTextureOffset=mesh_for_b5_rend.material.mainTextureOffset-new Vector2(0.3f, 0.3f);
			mesh_for_b5_rend.material.mainTextureOffset=mesh_for_b5_rend.material.mainTextureOffset+new Vector2(Random.value*0.6f, Random.value*0.6f);
			
			
			if(shock_time==0) mesh_for_b5_rend.enabled=false;
			
		}
		
		
	}
	
	
	
	
	/// <summary>
	/// For each index 0..points_count-1, scans every tagged point for the one whose
	/// control_point_part_s.index matches, which is O(n²). points_count comes from this car's tag
	/// and is reused for all five variant tags, so each of those must have at least that many
	/// objects. An index with no match stays Vector3.zero.
	/// </summary>
	public void track_init () {
		
		all_points=GameObject.FindGameObjectsWithTag("tag_control_point"+car_number);
		points_count=all_points.Length;
		
		//отсеинаем контронльные точки из сцены. Внимание! их всегда 5!
		
		
		for(i2=0; i2<points_count; i2++) {
			
			for(i=0; i<points_count; i++) {
				
				curr_point_s=all_points[i].GetComponent("control_point_part_s") as control_point_part_s;
				
				if(curr_point_s.index==i2) {
					array_points[i2]=all_points[i].transform.position;
					array_turn[i2]=curr_point_s.turn;
				}
				
			}
			
		}
		
		
		
		// The variant tags are the same tags the cars use for their own routes, so car N's
		// starting route equals variant set N.
		all_points1=GameObject.FindGameObjectsWithTag("tag_control_point1");
		
		for(i2=0; i2<points_count; i2++) {
			
			for(i=0; i<points_count; i++) {
				
				curr_point_s=all_points1[i].GetComponent("control_point_part_s") as control_point_part_s;
				
				if(curr_point_s.index==i2) {
					array_points1[i2]=all_points1[i].transform.position;
				}
				
			}
			
		}
		
		all_points2=GameObject.FindGameObjectsWithTag("tag_control_point2");
		
		for(i2=0; i2<points_count; i2++) {
			
			for(i=0; i<points_count; i++) {
				
				curr_point_s=all_points2[i].GetComponent("control_point_part_s") as control_point_part_s;
				
				if(curr_point_s.index==i2) {
					array_points2[i2]=all_points2[i].transform.position;
				}
				
			}
			
		}
		
		
		
		all_points3=GameObject.FindGameObjectsWithTag("tag_control_point3");
		
		for(i2=0; i2<points_count; i2++) {
			
			for(i=0; i<points_count; i++) {
				
				curr_point_s=all_points3[i].GetComponent("control_point_part_s") as control_point_part_s;
				
				if(curr_point_s.index==i2) {
					array_points3[i2]=all_points3[i].transform.position;
				}
				
			}
			
		}
		
		
		
		
		all_points4=GameObject.FindGameObjectsWithTag("tag_control_point4");
		
		for(i2=0; i2<points_count; i2++) {
			
			for(i=0; i<points_count; i++) {
				
				curr_point_s=all_points4[i].GetComponent("control_point_part_s") as control_point_part_s;
				
				if(curr_point_s.index==i2) {
					array_points4[i2]=all_points4[i].transform.position;
				}
				
			}
			
		}
		
		all_points5=GameObject.FindGameObjectsWithTag("tag_control_point5");
		
		for(i2=0; i2<points_count; i2++) {
			
			for(i=0; i<points_count; i++) {
				
				curr_point_s=all_points5[i].GetComponent("control_point_part_s") as control_point_part_s;
				
				if(curr_point_s.index==i2) {
					array_points5[i2]=all_points5[i].transform.position;
				}
				
			}
			
		}
		
		
		
		
		
	
	}
	
	


	/// <summary>
	/// start_pos+dir-start_pos is just dir, normalized here. The rays are drawn for debugging only.
	/// When nothing is hit, the default RaycastHit is returned, with a null rigidbody.
	/// </summary>
	public RaycastHit my_ray (Vector3 start_pos, Vector3 dir, float dist) {
		
		Debug.DrawRay(start_pos, (start_pos+dir-start_pos).normalized*dist, Color.white);
		
		Debug.DrawRay(start_pos, (start_pos+dir-start_pos).normalized*0.1f, Color.blue);
		
		RaycastHit hit;
		
		
		Physics.Raycast (start_pos, (start_pos+dir-start_pos).normalized, out hit, dist);
		
		
		
		return hit;
		
	}
	
	/// <summary>
	/// Terrain contact marks the car grounded. Any other contact slows it by 0.05 per step while
	/// its speed is above 0.3.
	/// </summary>
	public void OnCollisionStay(Collision coll) {
		
		if(coll.gameObject.name=="Terrain") {
			ground=1;
		} else {
			
			if(speed>0.3f) speed-=0.05f;
			
		}
		
	}
	
	public void OnTriggerStay(Collider other) {
		
		if(other.name=="finish") coll_with_finish=1;

	}
	
	/// <summary>
	/// Every my_shot_rel steps, collects the targets in line of sight, picks one, and starts a
	/// burst. Aiming and the timed bullet spawns then run each step until the burst ends.
	/// </summary>
	public void shot_system() {
		
		bool to_player=true;
		
		target_rel+=1;
		
		if(target_rel>my_shot_rel){
			
			target_rel=0;
			in_ray_count=0;
			
			my_shot_rel=40+shot_rel*Random.value;
			
			if(!attack_only_player) {
			
			// A target counts only when the ray's first hit is a rigidbody with the target's name.
			// Any other object in between blocks it. This loop includes the player in slot 0.
			for(i=0; i<enemy_arr_count;i++) {
				
				target_ray[i]=my_ray(transform.position, targets[i].transform.position-transform.position, 100);
				
				if(target_ray[i].rigidbody!=null && target_ray[i].rigidbody.name==targets[i].name) {
					
					
					target_in_ray[in_ray_count]=targets[i];
					in_ray_count+=1;
					
				}
				
			}
			
			}
			
			// to_player is always true, so this runs only when attack_only_player is set.
			if(attack_only_player==to_player) {
				
				target_ray[0]=my_ray(transform.position, targets[0].transform.position-transform.position, 100);
				
				
				if(target_ray[0].rigidbody!=null && target_ray[0].rigidbody.name==targets[0].name) {
					
					
					target_in_ray[in_ray_count]=targets[0];
					in_ray_count+=1;
					
				}
				
			}
			
			if(in_ray_count>0) {
				
				// Ceil(value*n)-1 gives an index from 0 to n-1, and Max guards a value of 0. For
				// n=3 and value 0.5, ceil(1.5)-1 gives index 1.
				random_enemy=Mathf.Max(Mathf.Ceil(Random.value*in_ray_count)-1, 0);
				
				curr_target=target_in_ray[(int)random_enemy];
				
				// With probability player_is_target_random, the player replaces the random pick if
				// it is visible.
				if(player_is_target_random>Random.value) {
					
					for(i=0; i<in_ray_count;i++) {
						
						if(target_in_ray[i].GetComponent<Rigidbody>().name=="player_car") curr_target=target_in_ray[i];
						
					}
					
				}
				
			}
			
			
			if(curr_target!=null) start_shot=1;
			
		}//target_rel if
		
		if(curr_target!=null) {
			
			//--пушкой водит 
			cannon_rot=Quaternion.LookRotation(curr_target.transform.position-cannon.transform.position);
			
			// Cannon 3 turns 70% of the way toward the target each step, and the others 30%.
			if(my_cannon==3) cannon.transform.rotation =Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.7f);
			else
			cannon.transform.rotation =Quaternion.Lerp(cannon.transform.rotation, cannon_rot, 0.3f);
		}
		
		// Every type flashes at step 20, using bullets_flash[my_cannon-1].
		if(start_shot>0) {
			
			start_shot+=1;
			
			//======== ВСПЫШКА ======
			if(start_shot==20) {
				
				((GameObject)Instantiate(bullets_flash[my_cannon-1], bullet_point.transform.position, cannon.transform.rotation)).transform.parent=bullet_point.transform;
				
			}
			
			
			
			
			
			
			// Three bullets at steps 20, 25 and 30: right of the point, centre, then left. The
			// burst ends at step 38.
			if(my_cannon==1) {
				
				//--выстрел снаряд 1
				if(start_shot==20) {
					
				bullet=(GameObject)Instantiate(bullet1, bullet_point.transform.position+bullet_point.transform.right*0.25f, cannon.transform.rotation);
				// SendMessage requires a receiver by default, so bullet prefabs need get_target
				// and get_main.
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				
				}
				
				if(start_shot==25) {
					
				bullet=(GameObject)Instantiate(bullet1, bullet_point.transform.position, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				
				}
				
				if(start_shot==30) { 
					
				bullet=(GameObject)Instantiate(bullet1, bullet_point.transform.position+bullet_point.transform.right*-0.25f, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				}
				
				// Clearing curr_target stops aiming until the next selection.
				if(start_shot==38) {
					
				start_shot=0;
				curr_target=null;
				}
			}
			
			// One bullet at step 20. The burst ends at step 25.
			if(my_cannon==2) {
				
				if(start_shot==20) {
					
				bullet=(GameObject)Instantiate(bullet2, bullet_point.transform.position, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				}
				
				if(start_shot==25) {
					start_shot=0;
					curr_target=null;
				}
				
			}
			
			// Bullets at steps 20, 30 and 40, with an extra flash for the later two. The burst
			// ends at step 50.
			if(my_cannon==3) {
				
				if(start_shot==20 || start_shot==30 || start_shot==40) {
					
				bullet=(GameObject)Instantiate(bullet3, bullet_point.transform.position, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				
					if(start_shot>20) {
						
					((GameObject)Instantiate(bullets_flash[my_cannon-1], bullet_point.transform.position, cannon.transform.rotation)).transform.parent=bullet_point.transform;
					
					}
				
				}
				
				if(start_shot==50) {
					start_shot=0;
					curr_target=null;
				}
				
				
			}
			// Bullets at steps 20, 30 and 40, offset right, centre, then left by 0.3. The burst
			// ends at step 50.
			if(my_cannon==4) {
				
				if(start_shot==20) {
					
				bullet=(GameObject)Instantiate(bullet4, bullet_point.transform.position+bullet_point.transform.right*0.3f, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				}
				
				if(start_shot==30) { //--вспышка
					
				bullet=(GameObject)Instantiate(bullet4, bullet_point.transform.position, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				
				((GameObject)Instantiate(bullets_flash[my_cannon-1], bullet_point.transform.position, cannon.transform.rotation)).transform.parent=bullet_point.transform;
				
				}
				
				if(start_shot==40) {
					
				bullet=(GameObject)Instantiate(bullet4, bullet_point.transform.position+bullet_point.transform.right*-0.3f, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
					
				((GameObject)Instantiate(bullets_flash[my_cannon-1], bullet_point.transform.position, cannon.transform.rotation)).transform.parent=bullet_point.transform;	
				}
				
				if(start_shot==50) {
					
				start_shot=0;
				curr_target=null;
				}
			}
			
			// One bullet at step 20. The burst ends at step 25.
			if(my_cannon==5) {
				
				if(start_shot==20) {
					
				bullet=(GameObject)Instantiate(bullet5, bullet_point.transform.position, cannon.transform.rotation);
				bullet.SendMessage("get_target", curr_target);
				bullet.SendMessage("get_main", my_collider_obj);
				}
				
				if(start_shot==25) {
					start_shot=0;
					curr_target=null;
				}
				
			}
			
		}
		
		
	}
	
	
	/// <summary>
	/// Only subtracts. This method neither clamps hp nor reacts to it reaching zero.
	/// </summary>
	public void hp_down(float hp_down_value) {
		
		hp-=hp_down_value;
		
		
		
	}
	
	/// <summary>
	/// Restarts the 200-step effect. mesh_for_b5_rend is set at step 2, so this must not be called
	/// earlier.
	/// </summary>
	public void bullet5_shock() {
		
		shock_time=200;
		
		mesh_for_b5_rend.enabled=true;
		
		
	}
	
	
	
	
	
	
	
}
