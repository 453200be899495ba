using UnityEngine;
using Xunit;

public class RaceTests
{
	// A race level (keys of an earlier game let go) with an owned car 0, English texts and no best time yet, as the event map would start it.
	static Play Race(int n, int event_open = 0)
	{
		Play p = new Play("scene" + n).Do("release w", "release a", "release s");
		PlayerPrefs.SetString("language", "eng");
		PlayerPrefs.SetInt("car_number", 0);
		PlayerPrefs.SetInt("money", 5000);
		PlayerPrefs.SetInt("event_open", event_open);
		PlayerPrefs.SetString("time_for_event" + n, "NOTHING");
		return p;
	}

	static player_car_s Player() { return (player_car_s)GameObject.Find("player_car").GetComponent("player_car_s"); }
	static enemy_s Rival() { return (enemy_s)GameObject.Find("enemy_car").GetComponent("enemy_s"); }

	// Releases the keys after the finish and brakes, so the car stops before the line comes round again.
	static readonly string[] stop = { "release a", "release w", "hold s", "run 150", "release s" };

	[Fact]
	public void race_won_from_the_keyboard_pays_and_goes_back_to_the_event_map()
	{
		Play p = Race(1, 1).Do("run 340", "hold w", "hold a", "run 80");
		Assert.Contains("  \"PERFECT START!\"", p.lines);
		Assert.Equal(1, Player().start_race);
		p.Do("run 400");
		Assert.Contains("  \"LAST LAP!\"", p.lines);
		p.Do("run 200").Do(stop).Do("run 200");
		Assert.Contains(GUI.drawn, d => d.ToString().StartsWith("[number0]"));
		Assert.Contains("  \"<-Press Space To Continue->\"", p.lines);
		p.Do("key space", "run 160");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("gc_win"));
		Assert.Equal(2, PlayerPrefs.GetInt("event_open"));
		Assert.Equal(5000 + 600 + 600, PlayerPrefs.GetInt("money"));
		Assert.NotEqual("NOTHING", PlayerPrefs.GetString("time_for_event1"));
		p.Clean();
	}

	[Fact]
	public void rival_drives_the_lanes_and_wins_after_a_bad_start()
	{
		Play p = Race(1, 1).Do("run 420", "hold w", "run 140", "hold a", "run 940");
		Assert.Contains("  \"BAD START!\"", p.output.Split('\n'));
		Assert.Equal(1, Rival().was_finish);
		Assert.Equal(0, Player().was_finish);
		p.Do("run 200").Do(stop).Do("run 150", "key space", "run 160");
		Assert.Equal("scene_missions", Application.loadedLevelName);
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
		Play p = Race(1).Do("run " + hold_at, "hold w", "run " + (420 - hold_at));
		Assert.Contains("  \"" + text + "\"", p.lines);
		Assert.Equal(bonus, Player().bonus);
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
		if (!player_first) Rival().passed_point = 100f;
		p.Do("run 1");
		Player().passed_point = 100f;
		p.Do("run 320", "key space", "run 160");
		Assert.Equal(wins, PlayerPrefs.GetInt("gc_win"));
		Assert.Equal(1 - wins, PlayerPrefs.GetInt("gc_lose"));
		Assert.Equal(open, PlayerPrefs.GetInt("event_open"));
		Assert.Equal(kept, PlayerPrefs.GetString("time_for_event1") == best);
		Assert.Equal(kept, PlayerPrefs.GetString("score_for_event1") == "1");
		Assert.Equal(5000 + wins * 600, PlayerPrefs.GetInt("money"));
		p.Clean();
	}

	[Fact]
	public void winning_the_last_event_shows_the_statistics_and_enter_goes_to_the_menu()
	{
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
	public void nitro_blurs_the_camera_c_switches_it_and_a_fallen_car_comes_back_on_its_checkpoint()
	{
		Play p = Race(1);
		PlayerPrefs.SetInt("lvl_nitro", 3);
		p.Do("run 340", "hold w", "hold a", "run 200", "hold left shift", "run 120", "release left shift");
		camera_blur_s blur = (camera_blur_s)GameObject.Find("real_camera").GetComponent("camera_blur_s");
		Assert.True(blur.blur.enabled);
		Assert.Equal(2, Player().nitro_count);
		p.Do("key c");
		Assert.Equal(1, PlayerPrefs.GetInt("camera_view"));
		p.Do("release a", "run 150");
		Assert.True(Player().transform.position.y < 0f);
		p.Do("run 250");
		Assert.Equal(0.5f, Player().transform.position.y, 2);
		p.Clean();
	}
}
