/*
 * Plays race levels started directly. Race gives a fresh folder its first launch through the
 * splash, starts sceneN in that folder, and writes career prefs that the level reads once frames
 * run. Tests drive the car with held keys, mouse and joystick, or jump ahead by setting
 * passed_point, disabling a rival or sending hp messages. They then run frames and read
 * PlayerPrefs, printed lines, GUI.drawn and scene objects. Frame counts carry the timing: throttle
 * held at frame 340 is a perfect start, at 385 a good one and at 300 a bad one. The throttle tests
 * hold it until frame 420.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests
{
	// A race level of a career started at the splash, with an owned car 0, English texts and no best time yet, as the event map would start it.
	static Play Race(int n, int event_open = 0)
	{
		// The inner Play only gives the folder its first launch; the race runs on a second host in
		// the same folder.
		Play p = new Play("scene" + n, new Play("splash").Do("run 1").folder);
		PlayerPrefs.SetString("language", "eng");
		PlayerPrefs.SetInt("car_number", 0);
		PlayerPrefs.SetInt("money", 5000);
		PlayerPrefs.SetInt("event_open", event_open);
		// "NOTHING" stands for no best time; a finish must replace it.
		PlayerPrefs.SetString("time_for_event" + n, "NOTHING");
		PlayerPrefs.SetInt("lvl_weapon", 3);
		PlayerPrefs.SetInt("lvl_nitro", 3);
		return p;
	}

	/// <summary>
	/// Both cars are found by object name and by component name string.
	/// </summary>
	static player_car_s Player() { return (player_car_s)GameObject.Find("player_car").GetComponent("player_car_s"); }
	static enemy_s Rival() { return (enemy_s)GameObject.Find("enemy_car").GetComponent("enemy_s"); }

	// Releases the keys after the finish and brakes, so the car stops before the line comes round again.
	static readonly string[] stop = { "release a", "release w", "hold s", "run 150", "release s" };

	[Fact]
	public void race_won_from_the_keyboard_pays_and_goes_back_to_the_event_map()
	{
		// Throttle at 340 gives a perfect start, and holding a keeps the car on its line. Space
		// fires and drops shot from 3 to 2.
		Play p = Race(1, 1).Do("run 340", "hold w", "hold a", "run 62", "key space", "run 17");
		Assert.Contains("  \"PERFECT START!\"", p.lines);
		Assert.Equal(2, Player().shot);
		p.Do("run 400");
		Assert.Contains("  \"LAST LAP!\"", p.lines);
		Assert.Equal(3, Player().shot);
		// number0 is the first place image; number2 in the tie test is third.
		p.Do("run 200").Do(stop).Do("run 200");
		Assert.Contains(GUI.drawn, d => d.ToString().StartsWith("[number0]"));
		// The finish switches the race HUD off with "gui": no hp bar, buttons, map or pause over the finish screen.
		Assert.DoesNotContain(GUI.drawn, d => new[] { "[hp_frame", "[attack_scale", "[nitro_scale", "[curr_map", "[spacebar_image" }.Any(d.ToString().StartsWith));
		// After the finish, escape no longer pauses, so timeScale stays 1.
		p.Do("key escape", "run 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("  \"<-Press Space To Continue->\"", p.lines);
		// 160 frames cover the finish screen and the load of the event map.
		p.Do("key space", "run 160");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("gc_win"));
		Assert.Equal(2, PlayerPrefs.GetInt("event_open"));
		// One 600 is the win prize, the same amount the finish-order test pays.
		Assert.Equal(5000 + 600 + 600, PlayerPrefs.GetInt("money"));
		Assert.NotEqual("NOTHING", PlayerPrefs.GetString("time_for_event1"));
		p.Clean();
	}

	[Fact]
	public void a_finished_car_may_cross_the_line_again()
	{
		// 700 frames of throttle carry the car over the line and on round again. The win is still
		// counted once, and the level leaves without a console error.
		Play p = Race(13, 13).Do("run 340", "hold w", "hold a", "run 700");
		Assert.Equal(1, Player().was_finish);
		p.Do("release a", "release w", "key space", "run 160");
		Assert.Equal(1, PlayerPrefs.GetInt("gc_win"));
		p.Clean();
	}

	[Fact]
	public void rival_drives_the_lanes_and_wins_after_a_bad_start()
	{
		// The throttle comes at frame 420, too late for a bonus, and the rival finishes first.
		Play p = Race(1, 1).Do("run 420", "hold w", "run 140", "hold a", "run 940");
		// Splitting the output matches whole lines only.
		Assert.Contains("  \"BAD START!\"", p.output.Split('\n'));
		Assert.Equal(1, Rival().was_finish);
		Assert.Equal(0, Player().was_finish);
		p.Do("run 200").Do(stop).Do("run 150", "key space", "run 160");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		// A loss counts one defeat, opens no event and pays nothing.
		Assert.Equal(1, PlayerPrefs.GetInt("gc_lose"));
		Assert.Equal(1, PlayerPrefs.GetInt("event_open"));
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
		p.Clean();
	}

	[Theory]
	[InlineData(340, "PERFECT START!", 400)]
	[InlineData(385, "GOOD START!", 200)]
	[InlineData(300, "BAD START!", 0)]
	public void throttle_held_before_go_gives_the_start_bonus(int hold_at, string text, float bonus)
	{
		// The throttle is held until frame 420 in every row. Only the moment it starts decides the
		// text and the bonus.
		Play p = Race(1).Do("run " + hold_at, "hold w", "run " + (420 - hold_at), "release w");
		Assert.Contains("  \"" + text + "\"", p.lines);
		Assert.Equal(bonus, Player().bonus);
		// The engine sound starts once whatever the timing.
		Assert.Equal(1, GameObject.Find("sound_engine").GetComponent<AudioSource>().plays);
		p.Clean();
	}

	[Theory]
	[InlineData(true, "00:00:00", 1, 2, true)]
	[InlineData(false, "00:00:00", 0, 1, true)]
	[InlineData(false, "99:00:00", 0, 1, false)]
	public void finish_order_decides_the_place_the_unlock_and_the_best_time(bool player_first, string best, int wins, int open, bool kept)
	{
		Play p = Race(1, 1).Do("run 10");
		PlayerPrefs.SetString("time_for_event1", best);
		PlayerPrefs.SetString("score_for_event1", "1");
		// The rival's passed_point is set a frame before the player's, so the rival finishes
		// first.
		if (!player_first) Rival().passed_point = 100f;
		p.Do("run 1");
		Player().passed_point = 100f;
		p.Do("run 320", "key space", "run 160");
		Assert.Equal(wins, PlayerPrefs.GetInt("gc_win"));
		Assert.Equal(1 - wins, PlayerPrefs.GetInt("gc_lose"));
		Assert.Equal(open, PlayerPrefs.GetInt("event_open"));
		// Keeping the best time depends only on the stored value. "00:00:00" survives both a win
		// and a loss, while "99:00:00" is replaced even after a loss. The score moves together
		// with the time.
		Assert.Equal(kept, PlayerPrefs.GetString("time_for_event1") == best);
		Assert.Equal(kept, PlayerPrefs.GetString("score_for_event1") == "1");
		// Only a win pays the 600 prize.
		Assert.Equal(5000 + wins * 600, PlayerPrefs.GetInt("money"));
		p.Clean();
	}

	[Fact]
	public void winning_the_last_event_shows_the_statistics_and_enter_goes_to_the_menu()
	{
		// scene24 is event 25, the last one, so a win leads to the final screen and sets
		// game_completed.
		Play p = Race(24, 24).Do("run 10");
		Player().passed_point = 100f;
		p.Do("run 320", "key space", "run 160");
		Assert.Equal("scene_final", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("game_completed"));
		Assert.Contains(p.lines, l => l.Contains("Won in a race: 1"));
		p.Do("key return", "run 1");
		Assert.Equal("scene_base", Application.loadedLevelName);
		p.Clean();
	}

	[Fact]
	public void the_down_arrow_brakes_and_reverses()
	{
		// Down held for 60 frames after the start first brakes, then reverses the car past z -26.
		Play p = Race(1).Do("run 402", "hold down", "run 60", "release down");
		Assert.Equal(-0.2f, Player().speed, 2);
		Assert.True(Player().transform.position.z < -26f);
		p.Clean();
	}

	[Fact]
	public void nitro_blurs_the_camera_c_switches_it_and_a_fallen_car_comes_back_on_its_checkpoint()
	{
		// Shift held for 120 frames uses one nitro charge, and the blur switches on while it runs.
		Play p = Race(1).Do("run 340", "hold w", "hold a", "run 200", "hold left shift", "run 120", "release left shift");
		camera_blur_s blur = (camera_blur_s)GameObject.Find("real_camera").GetComponent("camera_blur_s");
		Assert.True(blur.blur.enabled);
		Assert.Equal(2, Player().nitro_count);
		p.Do("key c");
		Assert.Equal(1, PlayerPrefs.GetInt("camera_view"));
		// Without steering, the car leaves the track and falls below y 0. After 250 more frames it
		// stands again at y 0.5 on its checkpoint.
		p.Do("release a", "run 150");
		Assert.True(Player().transform.position.y < 0f);
		p.Do("run 250", "release w");
		Assert.Equal(0.5f, Player().transform.position.y, 2);
		p.Clean();
	}

	static bool Drawn(string texture) { return GUI.drawn.Any(d => d.ToString().StartsWith("[" + texture + "]")); }

	[Theory]
	[InlineData(0, 3)]
	[InlineData(1, 1)]
	[InlineData(2, 3)]
	[InlineData(3, 3)]
	[InlineData(4, 1)]
	public void space_fires_the_cars_burst_at_the_rival_in_sight(int car, int burst)
	{
		// car_number is changed after Race and still takes effect, because the level reads it when
		// it runs.
		Play p = Race(1);
		PlayerPrefs.SetInt("car_number", car);
		p.Do("run 402");
		Assert.NotNull(Player().closed_enemy);
		Assert.True(Drawn("aim_image") && Drawn("spacebar_image"));
		p.Do("key space");
		HashSet<GameObject> bullets = new HashSet<GameObject>();
		for (int i = 0; i < 60; i++)
		{
			p.Do("run 1");
			// Bullets are matched by bullet(car+1) and by their private main field equal to
			// "player_car", which leaves the rival's shots out. The set counts each object once
			// over the 60 frames.
			bullets.UnionWith(GameObject.FindObjectsOfType(typeof(MonoBehaviour)).Where(b => b.name == "bullet" + (car + 1) + "(Clone)"
				&& (string)b.GetType().GetField("main", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(b) == "player_car").Select(b => ((MonoBehaviour)b).gameObject));
		}
		Assert.Equal(burst, bullets.Count);
		Assert.Equal(2, Player().shot);
		// At least one bullet hit the rival.
		Assert.True(Rival().hp < 1f);
		p.Clean();
	}

	[Fact]
	public void no_weapons_in_scene7()
	{
		// Space does nothing here: shot stays 3 and no aim is drawn.
		Play p = Race(7).Do("run 402", "key space", "run 30");
		Assert.Equal(3, Player().shot);
		Assert.False(Drawn("aim_image"));
		p.Clean();
	}

	[Theory]
	[InlineData(0, 3f * 1.3f)]
	[InlineData(5, 3f * 1.65f * 1.3f)]
	public void hits_lower_hp_through_armor_and_show_sparks_and_smoke(int lvl_armor, float armor)
	{
		Play p = Race(1);
		PlayerPrefs.SetInt("lvl_armor", lvl_armor);
		p.Do("run 402");
		GameObject.Find("player_car").SendMessage("hp_down", 2f);
		p.Do("run 2");
		// The damage is divided by the armor factor. At level 0, 2 / 3.9 leaves hp at about 0.487;
		// at level 5, 2 / 6.435 leaves about 0.689.
		Assert.Equal(1f - 2f / armor, Player().hp, 3);
		Assert.NotNull(GameObject.Find("hp_ef(Clone)"));
		// Smoke emits only below 0.4 hp, and both rows stay above it.
		Assert.Equal(1f - 2f / armor < 0.4f, GameObject.Find("player_car").transform.Find("damage_ef1").GetComponent<ParticleEmitter>().emit);
		p.Clean();
	}

	[Fact]
	public void a_rival_killed_by_the_player_explodes_pays_the_attack_bonus_and_comes_back()
	{
		Play p = Race(1).Do("run 402");
		// Five points of damage from the player destroy the rival. The kill pays a 200 attack
		// bonus, counts the kill and spawns the wreck and an explosion.
		GameObject.Find("enemy_car").SendMessage("hp_down_by_player", 5f);
		p.Do("run 2");
		Assert.Contains("  \"ATTACK BONUS!\"", p.lines);
		Assert.Equal(200f, Player().bonus);
		Assert.Equal(1, Player().enemys_kills);
		Assert.Equal(1, PlayerPrefs.GetInt("gc_enemy_death"));
		Assert.NotNull(GameObject.Find("enemy_car_end(Clone)"));
		Assert.NotNull(GameObject.Find("big_exp(Clone)"));
		// The destroyed rival is parked far below the track until it comes back about 260 frames
		// later.
		Assert.True(Rival().transform.position.y < -400f);
		p.Do("run 260");
		Assert.True(Rival().transform.position.y > 0f);
		p.Clean();
	}

	[Fact]
	public void five_kills_and_a_win_give_the_destruction_master_award()
	{
		Play p = Race(1, 1).Do("run 402");
		// Five kills in one frame and then a finish give the award flag.
		for (int i = 0; i < 5; i++) GameObject.Find("enemy_car").SendMessage("hp_down_by_player", 5f);
		Player().passed_point = 100f;
		p.Do("run 2");
		Assert.Equal(5, PlayerPrefs.GetInt("gc_enemy_death"));
		Assert.Equal(1, PlayerPrefs.GetInt("destruction_master"));
		p.Clean();
	}

	[Fact]
	public void the_player_explodes_at_zero_hp_counts_a_death_and_comes_back()
	{
		Play p = Race(1).Do("run 402");
		// Damage of 100 empties hp. After 260 frames the car is back with full hp at y 0.5.
		GameObject.Find("player_car").SendMessage("hp_down", 100f);
		p.Do("run 2");
		Assert.Equal(1, PlayerPrefs.GetInt("gc_death"));
		Assert.NotNull(GameObject.Find("player_car_end(Clone)"));
		p.Do("run 260");
		Assert.Equal(1f, Player().hp);
		Assert.Equal(0.5f, Player().transform.position.y, 2);
		p.Clean();
	}

	[Fact]
	public void pause_mutes_continue_restores_the_sounds_and_end_the_race_leaves()
	{
		Play p = Race(1);
		// These values let the test check that pause restores the volumes and leaves the
		// resolution as stored.
		PlayerPrefs.SetFloat("sound_value", 80f);
		PlayerPrefs.SetFloat("music_value", 100f);
		PlayerPrefs.SetFloat("resolution", 0.3f);
		p.Do("run 402", "key escape", "run 6");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("  \"CONTINUE\"", p.lines);
		// Every sound is muted; the music is set back to its own level by the overlay's resolution slider, whose one Update sends change_volume before it removes itself.
		Assert.All(GameObject.FindObjectsOfType(typeof(AudioSource)).Where(a => a.name != "music_controller"), a => Assert.Equal(0f, ((AudioSource)a).volume));
		// The MUSIC and SOUND rows step by ten and wrap to OFF.
		p.Do("click 640 218");
		// Music at 100 wraps to 0, which shows as OFF.
		Assert.Equal(0f, PlayerPrefs.GetFloat("music_value"));
		Assert.Contains("  \"MUSIC: OFF\"", p.lines);
		// Music goes from 0 to 10 and sound from 80 to 90.
		p.Do("click 640 218", "click 640 273");
		Assert.Equal(10f, PlayerPrefs.GetFloat("music_value"));
		Assert.Equal(90f, PlayerPrefs.GetFloat("sound_value"));
		p.Do("click 640 437", "run 2");
		Assert.Equal(1f, Time.timeScale);
		// The volumes come out as the stored value divided by 100.
		Assert.Equal(0.1f, GameObject.Find("music_controller").GetComponent<AudioSource>().volume, 4);
		Assert.Equal(0.9f, GameObject.Find("sound_engine").GetComponent<AudioSource>().volume, 4);
		Assert.Equal(0.9f, GameObject.Find("barrel").GetComponent<AudioSource>().volume, 4);
		// p pauses too. Ending the race resets timeScale to 1, so the map is not frozen, and the
		// overlay's slider does not overwrite the resolution.
		p.Do("key p", "run 6", "click 640 327", "run 1");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("resolution"));
		p.Clean();
	}

	[Fact]
	public void the_decor_helpers_run_in_the_level()
	{
		Play p = Race(1).Do("run 5", "key c", "run 1");
		Assert.NotEqual(Vector2.zero, GameObject.Find("lava").GetComponent<Renderer>().material.mainTextureOffset);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("lamp").transform.rotation);
		// The stands' mesh is built at run time, and the loose stand objects are removed.
		Assert.Equal(8 + 3 * 24, GameObject.Find("stands").GetComponent<MeshFilter>().mesh.vertexCount);
		Assert.Null(GameObject.Find("stand0"));
		Assert.False(GameObject.Find("tree").GetComponent<Renderer>().castShadows);
		// The minus one takes out one no_shadow_s from the count, leaving three.
		Assert.Equal(3, GameObject.FindObjectsOfType(typeof(no_shadow_s)).Length - 1);
		Assert.NotNull(GameObject.Find("parked_car0"));
		Assert.Null(GameObject.Find("parked_car1"));
		Assert.NotNull(GameObject.Find("cone(Clone)"));
		Assert.Equal(60, Application.targetFrameRate);
		p.Clean();
	}

	/// <summary>
	/// The last draw of a texture is the one from the latest frame.
	/// </summary>
	static Rect Rect_of(string texture) { return GUI.drawn.Last(d => d.ToString().StartsWith("[" + texture + "]")).rect; }

	[Fact]
	public void the_attack_button_takes_touches_where_it_is_drawn_and_the_turned_map_keeps_its_markers_on_it()
	{
		// The attack button is drawn at the bottom left (14,562 144x144); Start put its touch area at the top left.
		Play p = Race(1).Do("run 410", "touch 80 630");
		// A touch where the button is drawn prints "pressed" once. A touch at the top left, where
		// Start put its area, adds no second line.
		Assert.Single(p.lines, "pressed");
		p.Do("touch 80 80");
		Assert.Single(p.lines, "pressed");
		((mini_map_s)GameObject.Find("hud").GetComponent("mini_map_s")).rechange = true;
		p.Do("run 3");
		Rect map = Rect_of("curr_map");
		foreach (string marker in new[] { "player_image", "enemy_image" })
		{
			Rect r = Rect_of(marker);
			Assert.True(map.Contains(new Vector2(r.x, r.y)), marker + " " + r + " off the map " + map);
		}
		p.Clean();
	}

	[Fact]
	public void the_mouse_pushed_forward_gives_the_start_bonus_and_the_joystick_nitro_is_taken_between_fixed_steps()
	{
		// The mouse moved toward the player (Mouse Y below zero) is the throttle, as in driving.
		Play p = Race(1).Do("run 340");
		// Eighty frames of moving the mouse down by 4 points, starting at frame 340, reach frame
		// 420 and count as throttle from the perfect window.
		for (int y = 200; y < 520; y += 4) p.Do("mouse 640 " + y, "run 1");
		Assert.Contains("  \"PERFECT START!\"", p.lines);
		Assert.Equal(400f, Player().bonus);
		// At 100 frames a second the button's first frame has no fixed step.
		p.Do("fps 100", "hold joystick 1 button 1", "run 4", "release joystick 1 button 1");
		// One nitro charge is taken even though the button's first frame had no fixed step.
		Assert.Equal(2, Player().nitro_count);
		p.Clean();
	}

	[Fact]
	public void tied_and_same_step_finishers_keep_their_own_places_and_a_finished_rival_coasts_through_gates()
	{
		Play p = Race(2, 2);
		// A gate that takes its index from its name ("control_point 3") hands that index to its lane markers.
		control_point_s gate = (control_point_s)GameObject.Find("control_point 3").GetComponent("control_point_s");
		// The index is cleared, so only the name can give the markers their 3.
		gate.index = 0;
		gate.get_index_from_name = true;
		p.Do("run 10");
		Assert.All(GameObject.FindObjectsOfType(typeof(control_point_part_s)).Cast<control_point_part_s>().Where(m => m.my_base == gate.gameObject), m => Assert.Equal(3, m.index));
		// Three drivers on equal points: each has one row of the standings.
		enemy_s jason = Rival(), thomas = (enemy_s)GameObject.Find("enemy_car 1").GetComponent("enemy_s");
		// All three drivers sit on equal points, and each still gets exactly one row, in the order
		// Jason, Thomas, Player.
		jason.passed_point = thomas.passed_point = Player().passed_point = 0.5f;
		p.Do("run 1");
		// Standing rows are labels that start with four spaces. Distinct folds repeated draws of
		// the same name.
		string[] rows = GUI.drawn.Where(d => d.label && d.text.StartsWith("    ") && d.text.Contains(": ")).Select(d => d.text.Split(": ")[1]).Distinct().ToArray();
		Assert.Equal(new[] { "Jason", "Thomas", "Player" }, rows);
		// Both rivals cross the line in the same step: the player who follows is third. A finished rival coasts on through
		// more gates than its list of ten triggers holds.
		p.Do("run 400");
		jason.passed_point = thomas.passed_point = 100f;
		p.Do("run 1");
		for (int step = 0; step < 2; step++)
		{
			// Twelve trigger gates over two frames, dropped on the rival, are more than the ten it
			// holds. They are destroyed after each frame.
			GameObject[] gates = Enumerable.Range(0, 6).Select(k => new GameObject("gate")).ToArray();
			foreach (GameObject g in gates)
			{
				g.transform.position = jason.transform.position;
				Collider c = g.AddComponent<Collider>();
				c.size = new Vector3(8f, 8f, 8f);
				c.isTrigger = true;
			}
			p.Do("run 1");
			foreach (GameObject g in gates) Object.Destroy(g);
		}
		Player().passed_point = 100f;
		p.Do("run 320");
		// The player finishes after both rivals, so the third place image, number2, is drawn.
		Assert.True(Drawn("number2"));
		p.Clean();
	}

	[Fact]
	public void the_spare_car_script_takes_the_saved_car_and_upgrades()
	{
		// player_car_s_reserve and enemy_s_reserve are copies of the car scripts that no level adds: these tests add them to a race's object.
		Play p = Race(1);
		PlayerPrefs.SetInt("car_number", 2);
		PlayerPrefs.SetInt("lvl_engine", 4);
		PlayerPrefs.SetInt("lvl_hydra", 3);
		PlayerPrefs.SetInt("lvl_tire", 2);
		// Levels.Add sets the named fields. The spare script borrows the player's rot_obj and
		// skidmark_point.
		player_car_s_reserve car = Levels.Add<player_car_s_reserve>(new GameObject("player_car_s_reserve"), "meshes", new GameObject[0], "rot_obj", Player().rot_obj, "skidmark_point", Player().skidmark_point);
		p.Do("run 1");
		// The script reads its car and upgrade levels from the prefs; nitro 3 comes from Race.
		Assert.Equal(new float[] { 2, 4, 3, 3, 2 }, new float[] { car.car_mesh_number, car.lvl_engine, car.lvl_nitro, car.lvl_hydra, car.lvl_tire });
		p.Clean();
	}

	[Fact]
	public void the_spare_rival_script_puts_a_stuck_car_back_on_its_last_point()
	{
		Play p = Race(1);
		// The level's own rival script is switched off, so only the spare script drives this car.
		Rival().enabled = false;
		enemy_s_reserve car = Levels.Add<enemy_s_reserve>(Rival().gameObject, "driver_name", "Jason", "max_car_speed", 0.85f, "acceleration", 0.01f,
			"shot_rel", 1000000f, "my_cannon", 1, "rot_obj", Player().rot_obj, "meshes", Rival().meshes);
		p.Do("run 100");
		// Within 100 frames it has passed at least one point.
		Assert.True(car.passed_point >= 1f);
		// Its engine dies at the finish line, point 0: it stops and is put back on that point's inner lane (28, 0).
		car.max_car_speed = 0f;
		p.Do("run 250");
		Assert.Equal(28f, car.transform.position.x, 2);
		Assert.Equal(0f, car.transform.position.z, 2);
		p.Clean();
	}
}
