// The races scene0..scene24: one small looped track, the player's car, the event's rivals, the race HUD; and scene_final.
using System;
using System.Linq;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Levels.Build reaches this by name; both scripts sit on the one final object.
	/// </summary>
	static void scene_final()
	{
		GameObject final = Obj("final");
		Add<final_back_s>(final);
		Add<staistic_s>(final);
	}

	/// <summary>The race levels' layout and its parts.</summary>
	static class RaceLevel
	{
		// The track: a ring of control points around the centre, the finish line at the first one.
		const float ring = 34f, lane = 6f, start = ring - 10f;
		/// <summary>
		/// Six gates, 360 / 6 = 60 degrees apart, at 0, 60, ..., 300. Gate 0 sits at (ring, 0.5,
		/// 0), where the finish box also lies.
		/// </summary>
		const int points = 6;
		/// <summary>
		/// Indexed by rival number, like the five grid slots in Build, so an event may have at most
		/// five rivals.
		/// </summary>
		static readonly string[] rival_names = { "Jason", "Thomas", "Frank", "Graver", "Todd" };

		/// <summary>The event's rows as the event map shows them: prize, laps, rivals, weapons.</summary>
		public static string[] EventRows(int n)
		{
			event_line_controller_s table = new event_line_controller_s { event_text = new string[25], event_info = new string[25] };
			table.set_text_eng();
			return table.event_info[n].Split('\n').Select(row => row.Trim()).ToArray();
		}

		/// <summary>
		/// The angle is in degrees, from +x toward +z in the ground plane; for example angle 180
		/// with radius 34 gives (-34, y, 0).
		/// </summary>
		static Vector3 OnRing(float angle, float radius, float y)
		{
			float a = angle * Mathf.Deg2Rad;
			return new Vector3(Mathf.Cos(a) * radius, y, Mathf.Sin(a) * radius);
		}

		/// <summary>A child placed at its parent.</summary>
		static GameObject Child(string name, GameObject parent, string tag = null)
		{
			// Obj makes the child a prefab part when the parent is a prefab. Resetting the local
			// position and rotation lets callers set only an offset, or overwrite the world
			// position afterwards, as the gate rays do.
			GameObject g = Obj(name, parent, tag);
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.identity;
			return g;
		}

		static T Part<T>(string name, GameObject parent) where T : Component
		{
			return Child(name, parent).AddComponent<T>();
		}

		/// <summary>
		/// Trigger boxes mark the gates and the finish line; solid ones carry the road, the ramp,
		/// the barrels, the cone and each car model.
		/// </summary>
		static Collider Box(GameObject g, float x, float y, float z, bool trigger = false)
		{
			Collider c = g.AddComponent<Collider>();
			c.size = new Vector3(x, y, z);
			c.isTrigger = trigger;
			return c;
		}

		/// <summary>
		/// Sets the world position and a yaw only, with pitch and roll zero, and returns the same
		/// object so the call can wrap an Obj call.
		/// </summary>
		static GameObject At(GameObject g, Vector3 position, float yaw = 0f)
		{
			g.transform.position = position;
			g.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
			return g;
		}

		/// <summary>A short-lived effect: particle emitters that particle_resizer_s sizes and removes.</summary>
		static GameObject Effect(string name, float destroy_time, string tag = null)
		{
			GameObject e = Prefab(name, tag);
			Add<particle_resizer_s>(e, "destroy_time", destroy_time);
			Part<ParticleEmitter>("particles", e);
			return e;
		}

		/// <summary>
		/// Numbered from 1, unlike Texs: Sounds("sound_count", 4) gives sound_count1 to
		/// sound_count4.
		/// </summary>
		static GameObject[] Sounds(string name, int count)
		{
			return Enumerable.Range(1, count).Select(i => Sound(name + i)).ToArray();
		}

		public static void Build(int n)
		{
			// The rows are read by position: 3 is the prize, 4 the laps, 5 the rivals, 6 the
			// weapons.
			string[] rows = EventRows(n);
			// NO means no prize. Otherwise the dollar sign and spaces are trimmed from the ends
			// and the commas dropped, so "$1,500" gives 1500; any other text makes int.Parse
			// throw.
			int prize = rows[3] == "NO" ? 0 : int.Parse(rows[3].Trim('$', ' ').Replace(",", ""));
			// Laps come from the first word of the row, so "3 LAPS" gives 3. The rivals row must
			// be a bare number, at most five (see rival_names and grid).
			int laps = int.Parse(rows[4].Split(' ')[0]), rivals = int.Parse(rows[5]);
			// Only the exact text ALLOWED turns weapons on; otherwise every rival gets a shot_rel
			// of 1000000 instead of 100.
			bool weapons = rows[6] == "ALLOWED";
			// Physics queries then skip trigger colliders such as the gates and the finish box.
			Physics.queriesHitTriggers = false;

			// A 150 by 150 slab centred 0.5 below zero, so its top is at y = 0, under the cars
			// placed at y = 0.5.
			Box(At(Obj("road"), new Vector3(0f, -0.5f, 0f)), 150f, 1f, 150f);
			GameObject track = Obj("track");
			// One part prefab, shared by every gate.
			GameObject part = Prefab("control_point_part");
			Add<control_point_part_s>(part);
			part.AddComponent<Renderer>();
			for (int i = 0; i < points; i++)
			{
				float angle = i * 360f / points;
				// Yaw -angle turns the gate's forward axis along the ring toward the next gate,
				// and its right axis outward: at angle 90 the gate stands at (0, 0.5, 34) facing
				// -x.
				GameObject gate = At(Obj("control_point " + i, track, "tag_control_point"), OnRing(angle, ring, 0.5f), -angle);
				Box(gate, 20f, 2f, 20f, true);
				GameObject from = Child("ray_start", gate), to = Child("ray_end", gate), arrow = Child("arrow", gate);
				foreach (GameObject g in new[] { from, to, arrow }) g.AddComponent<Renderer>();
				// The two ray ends span the road across the gate, from radius 28 to radius 40
				// (ring minus and plus lane). They are set in world space after Child has reset
				// them to the gate.
				from.transform.position = OnRing(angle, ring - lane, 0.5f);
				to.transform.position = OnRing(angle, ring + lane, 0.5f);
				Add<control_point_s>(gate, "index", i, "ray_start", from, "ray_end", to, "arrow", arrow, "control_point_part", part);
			}
			// Across the road at gate 0: 24 wide in x, covering radii 22 to 46, and 3 deep along
			// the ring.
			Box(At(Obj("finish"), new Vector3(ring, 0.5f, 0f)), 24f, 2f, 3f, true);
			// The ramp is opposite the finish, at (-34, 0.1, 0) and unrotated; only its tramplin
			// child gets the solid box.
			GameObject ramp = At(Obj("ramp", null, "tag_tramplin"), OnRing(180f, ring, 0.1f));
			Add<tramplin_s>(ramp);
			Box(Child("tramplin", ramp), 16f, 0.2f, 3f);
			// The barrels are made as parts of this prefab, three across the road at angle 240 on
			// radii 29, 34 and 39 (ring + i * 5).
			GameObject barrels = Prefab("barrels_set", "tag_barrel_set");
			for (int i = -1; i <= 1; i++)
			{
				GameObject barrel = At(Obj("barrel", barrels, "tag_barrel"), OnRing(240f, ring + i * 5f, 0.6f));
				Box(barrel, 1f, 1.2f, 1f);
				barrel.AddComponent<Rigidbody>();
				barrel.AddComponent<AudioSource>();
				Add<barrel_s>(barrel, "power", 8000f);
			}
			// One copy goes into the level, while the prefab itself goes to player_car_s as
			// barrels_set. The full name avoids a clash with System.Object.
			UnityEngine.Object.Instantiate(barrels);

			// Shared by the player and every rival: one big explosion, bullets 1 to 5 in order
			// (bullets[0] is bullet1), five flashes and five weapon sounds.
			GameObject big_exp = BigExplosion();
			GameObject[] bullets = Enumerable.Range(1, 5).Select(Bullet).ToArray();
			GameObject[] flashes = Enumerable.Range(1, 5).Select(i => Effect("flash" + i, 20)).ToArray();
			GameObject[] weapon_sounds = Sounds("sound_weapon", 5);
			GameObject rot_obj = Prefab("rot_obj");

			// The grid starts at x = start = 24, inside the ring of gates, at z = -25; the rivals'
			// grid below is offset from the same point.
			GameObject player = At(Obj("player_car"), new Vector3(start, 0.5f, -25f));
			player.AddComponent<Rigidbody>();
			GameObject[] meshes = CarParts(player, 5);
			foreach (string name in new[] { "nitro_trail", "nitro_trail2", "tire_smoke1", "tire_smoke2", "drive_smoke" }) Part<ParticleEmitter>(name, player);
			foreach (string name in new[] { "lamp_light1", "lamp_light2" }) Part<Renderer>(name, player);
			// The end prefabs get only bare models (full is false): no boxes, wheels or cannons.
			GameObject end = Prefab("player_car_end");
			Add<player_car_end_s>(end, "meshes", CarParts(end, 5, false));
			GameObject smoke = Prefab("wheel_smoke");
			smoke.AddComponent<ParticleEmitter>();
			Add<player_car_s>(player, "meshes", meshes, "rot_obj", rot_obj, "skidmark_point", Prefab("skidmark_point"), "skid_trail", Prefab("skid_trail"),
				"wheel_smoke", smoke, "fallen_smoke", Effect("fallen_smoke", 100), "flare", Effect("flare", 30, "tag_clash_flare"),
				"big_exp", big_exp, "end", end, "barrels_set", barrels, "bullets", bullets, "bullets_flash", flashes, "sound_weapon", weapon_sounds,
				"sound_fall", Sound("sound_fall"), "sound_nitro", Sound("sound_nitro"), "sound_back", Sound("sound_back"), "sound_car_exp", Sound("sound_car_exp"),
				"sound_collision", Sound("sound_collision"), "sound_shocker_ef", Sound("sound_shocker_ef"), "armor", 3f, "hydraulics", 1f);

			// Seven bare models, two more than the rivals' own cars; this one end prefab serves
			// every rival.
			GameObject enemy_end = Prefab("enemy_car_end");
			enemy_end.AddComponent<Rigidbody>();
			Add<enemy_car_end_s>(enemy_end, "meshes", CarParts(enemy_end, 7, false));
			// Offsets from (start, -25): two cars abreast at z -25 (x 19 and 29), then three at z
			// -33 (x 19, 29 and 24). Rival i takes row i.
			float[,] grid = { { -5f, 0f }, { 5f, 0f }, { -5f, -8f }, { 5f, -8f }, { 0f, -8f } };
			for (int i = 0; i < rivals; i++)
			{
				GameObject rival = At(Obj(i == 0 ? "enemy_car" : "enemy_car " + i, null, "tag_enemy"), new Vector3(start + grid[i, 0], 0.5f, -25f + grid[i, 1]));
				rival.AddComponent<Rigidbody>();
				GameObject[] rival_meshes = CarParts(rival, 5);
				// Find relies on CarParts having made the cannons child. The five cannon children
				// sit at its origin, beside bullet_point.
				GameObject cannons = rival.transform.Find("cannons").gameObject;
				for (int c = 1; c <= 5; c++) Child("cannon" + c, cannons);
				// Rival i drives model i % 5 with cannon 1 + i % 5, so rival 2 uses model 2 and
				// cannon 3. Each rival gets its own sound_enemy_exp prefab, since Sound runs once
				// per rival.
				Add<enemy_s>(rival, "driver_name", rival_names[i], "max_car_speed", 0.85f, "acceleration", 0.01f, "player_is_target_random", 0.5f,
					"shot_rel", weapons ? 100f : 1000000f, "car_mesh_number", i % 5, "my_cannon", 1 + i % 5, "my_armor", 1f, "speed_correction", 0.1f,
					"rot_obj", rot_obj, "meshes", rival_meshes, "bullet1", bullets[0], "bullet2", bullets[1], "bullet3", bullets[2], "bullet4", bullets[3],
					"bullet5", bullets[4], "bullets_flash", flashes, "end", enemy_end, "big_exp", big_exp, "sound_weapon", weapon_sounds,
					"sound_car_exp", Sound("sound_enemy_exp"));
			}

			GameObject finish_gui = Prefab("finish_gui");
			Add<finish_gui_s>(finish_gui, "medals", Texs("medal", 3), "numbers", Texs("number", 6),
				"sound_medal", Sound("sound_medal"), "sound_finish_gui", Sound("sound_finish_gui"), "sound_money", Sound("sound_money"));
			// Six prize places, as many as the player and five rivals; only first place pays the
			// event's prize.
			Add<controller_s>(Obj("controller"), "need_laps", laps, "finish_gui", finish_gui, "prizes", new[] { prize, 0, 0, 0, 0, 0 });
			GameObject gui = Obj("gui");
			GameObject countdown = Prefab("countdown");
			Add<countdown_s>(countdown, "sounds", Sounds("sound_count", 4));
			GameObject border = Prefab("black_border");
			Add<black_border_s>(border);
			Add<gui_s>(gui, "countdown", countdown, "black_border", border);
			Add<fast_message_s>(gui, "sound_fast_message", Sound("sound_fast_message"));

			// The rig stands 7 behind the player's start and 2 up. The real_camera child carries a
			// second Camera and the blur script, whose blur field is a plain Behaviour.
			GameObject camera = At(Obj("camera"), new Vector3(start, 2f, -32f));
			camera.AddComponent<Camera>();
			GameObject real_camera = Child("real_camera", camera);
			real_camera.AddComponent<Camera>();
			Add<camera_blur_s>(real_camera, "blur", real_camera.AddComponent<Behaviour>());
			Add<camera_trigger_s>(camera);
			GameObject engine = Obj("sound_engine", null, "tag_sound");
			engine.AddComponent<AudioSource>();
			Add<sound_engine_s>(engine);
			Music();

			GameObject hud = Obj("hud", gui);
			Add<speedometer_s>(hud);
			GameObject hp_ef = Prefab("hp_ef");
			Add<hp_ef_s>(hp_ef);
			// The frames are hp_frame0 to hp_frame9; attack and nitro get 17 scale pictures each,
			// numbered 0 to 16.
			Add<hp_bar_s>(hud, "frames", Texs("hp_frame", 10), "hp_ef", hp_ef);
			Add<button_attack_s>(hud, "scales", Texs("attack_scale", 17));
			Add<button_nitro_s>(hud, "scales", Texs("nitro_scale", 17));
			Add<mini_map_s>(hud, "global_size", 1f, "map_x", 0.02f, "map_y", 0.3f, "start_coords", new Vector2(55f, 55f), "scales", new Vector2(0.9f, 0.9f),
				"flip_x", 1, "flip_y", 1);
			Add<pause_s>(hud, "options_set", OptionsSet(false));
			Add<fps_s>(hud);
			RaceDecor();
		}

		/// <summary>The level's decor and its helpers.</summary>
		static void RaceDecor()
		{
			GameObject lava = At(Obj("lava"), new Vector3(0f, -5f, 0f));
			lava.AddComponent<Renderer>();
			Add<lava_build_s>(lava);
			// The Light and light_rotate_s share one object: AddComponent returns the Light, whose
			// gameObject takes the script.
			Obj("lamp").AddComponent<Light>().gameObject.AddComponent<light_rotate_s>();
			GameObject stands = Obj("stands");
			Add<mesh_combiner_s>(stands);
			// Fixed vertex counts: 8 for the stands' own mesh and 24 for each of its three parts.
			stands.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertexCount = 8 };
			stands.AddComponent<MeshRenderer>();
			for (int i = 0; i < 3; i++)
			{
				GameObject part = Child("stand" + i, stands);
				part.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertexCount = 24 };
				part.AddComponent<MeshRenderer>();
			}
			GameObject trees = Obj("trees");
			Add<no_shadow_s>(trees);
			Part<Renderer>("tree", trees);
			Add<decor_test>(Obj("decor_test"), "decor", trees, "decor_count", 3);
			GameObject parked = Obj("parked_cars");
			Add<car_decor_s>(parked, "cars", Enumerable.Range(0, 5).Select(i => Child("parked_car" + i, parked)).ToArray());
			GameObject cone = Prefab("cone");
			Box(cone, 0.5f, 1f, 0.5f);
			// The cone creator stands at the ring's centre and holds the cone prefab, with its 0.5
			// by 1 by 0.5 box.
			Add<obj_creator_s>(At(Obj("cone_creator"), new Vector3(0f, 0.5f, 0f)), "obj", cone);
		}

		/// <summary>A car's parts: the models (each with its box; the chosen one stays), wheels, body, cannon, effects.</summary>
		static GameObject[] CarParts(GameObject car, int models, bool full = true)
		{
			// Models are numbered from car_mesh0 upward; when full is false, only these bare
			// children are made and returned.
			GameObject[] meshes = Enumerable.Range(0, models).Select(i => Child("car_mesh" + i, car)).ToArray();
			if (!full) return meshes;
			foreach (GameObject m in meshes)
			{
				Box(m, 2f, 1f, 4f);
				m.AddComponent<Renderer>();
			}
			// Wheel offsets (x, z): wheel1 (-0.8, 1.3), wheel2 (0.8, 1.3), wheel3 (-0.8, -1.3),
			// wheel4 (0.8, -1.3), all 0.2 below the car's origin.
			float[,] wheels = { { -0.8f, 1.3f }, { 0.8f, 1.3f }, { -0.8f, -1.3f }, { 0.8f, -1.3f } };
			for (int i = 0; i < 4; i++) Child("wheel" + (i + 1), car).transform.localPosition = new Vector3(wheels[i, 0], -0.2f, wheels[i, 1]);
			Child("wheel1_", car);
			Child("wheel2_", car);
			Child("body", car);
			// cannons sits 0.7 above the car, with bullet_point 1 ahead of it along the car's
			// local +z; Build looks this child up by name.
			GameObject cannons = Child("cannons", car);
			cannons.transform.localPosition = new Vector3(0f, 0.7f, 0f);
			Child("bullet_point", cannons).transform.localPosition = new Vector3(0f, 0f, 1f);
			Part<Renderer>("mesh_for_b5", car);
			for (int i = 1; i <= 3; i++) Part<ParticleEmitter>("damage_ef" + i, car);
			return meshes;
		}

		static GameObject BigExplosion()
		{
			// A chain of prefabs: burned_piece2 feeds burned_piece, which has a fire child, and
			// burned_piece feeds big_exp with its two balls. All of it is built once per race.
			GameObject piece2 = Prefab("burned_piece2");
			Add<burned_piece2_s>(piece2);
			GameObject piece = Prefab("burned_piece");
			Add<burned_piece_s>(piece, "burned_piece2", piece2, "part", Child("fire", piece));
			GameObject big_exp = Prefab("big_exp");
			GameObject ball1 = Child("ball1", big_exp), ball2 = Child("ball2", big_exp);
			ball1.AddComponent<Renderer>();
			ball2.AddComponent<Renderer>();
			Add<big_exp_s>(big_exp, "burned_piece", piece, "ball1", ball1, "ball2", ball2);
			return big_exp;
		}

		/// <summary>Bullet n (1..5) with its visual parts and its impact.</summary>
		static GameObject Bullet(int n)
		{
			GameObject b = Prefab("bullet" + n);
			Func<string, GameObject> mesh = name => { GameObject g = Child(name, b); g.AddComponent<Renderer>(); return g; };
			// Every bullet shares these three values. Concat puts the bullet's own pairs after
			// them, and Add sets the fields in that order.
			object[] common = { "speed", 1.5f, "to_target", 0.1f, "bullet_power", 0.1f };
			// Bullets 1, 2 and 4 use an Effect impact with destroy time 30; bullets 3 and 5 build
			// their own explosion prefab, without particle_resizer_s. Any n other than 1 to 4
			// builds bullet 5.
			switch (n)
			{
				case 1: Add<bullet1_s>(b, common.Concat(new object[] { "ball", mesh("ball"), "exp", Effect("exp1", 30) }).ToArray()); break;
				case 2: Add<bullet2_s>(b, common.Concat(new object[] { "plane", mesh("plane"), "plane2", mesh("plane2"), "base_mesh", mesh("base_mesh"), "exp", Effect("exp2", 30) }).ToArray()); break;
				case 3:
					GameObject exp3 = Prefab("exp3");
					GameObject ball = Child("ball", exp3), ball2 = Child("ball2", exp3);
					ball.AddComponent<Renderer>();
					ball2.AddComponent<Renderer>();
					Add<bullet3_exp_s>(exp3, "ball", ball, "ball2", ball2);
					Add<bullet3_s>(b, common.Concat(new object[] { "base_mesh", mesh("base_mesh"), "ef_mesh", mesh("ef_mesh"), "exp", exp3 }).ToArray());
					break;
				case 4: Add<bullet4_s>(b, common.Concat(new object[] { "base_mesh", mesh("base_mesh"), "exp", Effect("exp4", 30) }).ToArray()); break;
				default:
					GameObject exp5 = Prefab("exp5");
					// Unlike mesh, this helper makes children of the explosion, not of the bullet.
					Func<string, GameObject> part = name => { GameObject g = Child(name, exp5); g.AddComponent<Renderer>(); return g; };
					GameObject particle = part("particle");
					// The particle child carries both the plain Renderer from part and a
					// ParticleRenderer.
					particle.AddComponent<ParticleRenderer>();
					exp5.AddComponent<AudioSource>();
					Add<sound_bullet_exp_s>(exp5);
					Add<bullet5_exp_s>(exp5, "ball1", part("ball1"), "ball2", part("ball2"), "plane1", part("plane1"), "plane2", part("plane2"), "particle", particle);
					Add<bullet5_s>(b, common.Concat(new object[] { "ball1", mesh("ball1"), "ball2", mesh("ball2"), "part", mesh("part"), "exp", exp5 }).ToArray());
					break;
			}
			return b;
		}
	}
}
