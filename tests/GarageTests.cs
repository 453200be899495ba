/*
 * Drives the garage scene through Play with command strings such as run, click, touch and key. It
 * checks saved PlayerPrefs values, the recorded output and the stat bars. Garage opens
 * scene_garage, stores language, car, money and one level for all six upgrades, then runs ten
 * frames. Bar reads curr_value by reflection.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	// Upgrade buttons' centres at 1280x720; the box's YES at (568, 479), NO at (712, 479), OK at (640, 432).
	const string armor = "560 634", engine = "402 634", hydra = "719 634", tire = "878 634", nitro = "94 248", weapon = "94 418";

	static Play Garage(int car, int money, int lvl = 0)
	{
		Play p = new Play("scene_garage");
		PlayerPrefs.SetString("language", "eng");
		PlayerPrefs.SetInt("car_number", car);
		PlayerPrefs.SetInt("money", money);
		foreach (string k in new[] { "armor", "engine", "hydra", "tire", "nitro", "weapon" }) PlayerPrefs.SetInt("lvl_" + k, lvl);
		return p.Do("run 10");
	}

	static float Bar(string name)
	{
		Component bar = GameObject.Find(name).GetComponent(typeof(MonoBehaviour));
		// Takes the first MonoBehaviour on the named object, so this throws if the object is
		// missing or that script has no curr_value field, and the cast needs the field to be a
		// float.
		return (float)bar.GetType().GetField("curr_value").GetValue(bar);
	}

	[Fact]
	public void hovering_an_upgrade_describes_it()
	{
		Play p = Garage(0, 5000);
		foreach (string at in new[] { armor, engine, hydra, nitro, tire, weapon }) p.Do("mouse " + at, "run 1");
		foreach (string head in new[] { "ARMOR\nProtection", "ENGINE\nIncreases", "ABSORBER\n", "N2O\n", "TIRES\n", "WEAPON\n" })
			Assert.Contains("\"" + head, p.output);
		p.Clean();
	}

	[Fact]
	public void yes_buys_one_level_and_it_is_kept()
	{
		// Car 1 with 2000 money: one armor level costs 500, so money ends at 1500 and car_cost at
		// 500, shown as $1,500.
		Play p = Garage(1, 2000).Do("click " + armor, "run 6");
		Assert.Contains("ARMOR\nBuy this upgrade?", p.output);
		p.Do("click 568 479", "run 3", "show");
		Assert.Equal(1500, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("lvl_armor"));
		Assert.Equal(500, PlayerPrefs.GetInt("car_cost"));
		Assert.Contains("$1,500", p.output);
		Assert.Contains("[gauge1] (489,562", p.output);
		// One armor level puts the defense bar at 1.4 times 1.13 less 1, about 0.582, checked to
		// four places.
		Assert.Equal(1.4f * 1.13f - 1f, Bar("scaler_defense"), 4);
		p.Clean();
		// A new Play on the same folder must show the same gauge and bar, so the purchase has to
		// have been saved.
		Play again = new Play("scene_garage", p.folder).Do("run 5", "show");
		Assert.Contains("[gauge1] (489,562", again.output);
		Assert.Equal(1.4f * 1.13f - 1f, Bar("scaler_defense"), 4);
	}

	[Fact]
	public void no_leaves_all_as_it_was()
	{
		// NO at (712, 479) must leave money, the tire level and the friction bar unchanged and
		// close the box.
		Play p = Garage(1, 2000).Do("click " + tire, "run 6", "click 712 479", "run 3");
		Assert.Equal(2000, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("lvl_tire"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
		Assert.Equal(0.005f, Bar("scaler_friction"), 5);
		p.Clean();
	}

	[Fact]
	public void the_back_button_and_escape_go_to_the_event_map()
	{
		Assert.Contains("== level scene_missions", Garage(0, 5000).Do("click 150 19", "run 1").lines);
		Assert.Contains("== level scene_missions", Garage(0, 5000).Do("key escape").lines);
	}

	[Fact]
	public void a_touch_on_each_drawn_button_opens_its_box_once_and_none_where_start_put_the_masks()
	{
		// Touches at (86, 86) and (800, 440) must open no box and must not leave the scene.
		Play p = Garage(0, 5000).Do("touch 86 86", "run 6", "touch 800 440", "run 2");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
		Assert.Equal("scene_garage", Application.loadedLevelName);
		foreach (string at in new[] { armor, engine, hydra, tire, nitro, weapon })
		{
			p.Do("touch " + at, "run 6");
			Assert.Single(GameObject.FindGameObjectsWithTag("tag_message"), g => g.name == "message(Clone)");
			// Each box is closed with NO before the next touch, so Single sees only one box.
			p.Do("click 712 479", "run 3");
		}
		foreach (string head in new[] { "ARMOR", "ENGINE", "ABSORBER", "TIRES", "NITRO", "WEAPON" })
			Assert.Contains("\"" + head + "\nBuy this upgrade?\"", p.output);
		p.Clean();
		Assert.Contains("== level scene_missions", p.Do("touch 150 19", "run 1").lines);
	}

	[Theory]
	[InlineData(0, 299, "NOT ENOUGH MONEY!")]
	[InlineData(10, 5000, "YOU HAVE MAXIMUM UPGRADE!")]
	public void a_refused_upgrade_gives_its_box_and_changes_nothing(int lvl, int money, string box)
	{
		// Both cases press YES. Level 0 with 299 money cannot pay for the engine upgrade, and
		// level 10 is refused as the maximum. OK at (640, 432) then closes the box.
		Play p = Garage(0, money, lvl).Do("click " + engine, "run 6", "click 568 479", "run 8");
		Assert.Contains(box, p.output);
		Assert.Equal(money, PlayerPrefs.GetInt("money"));
		Assert.Equal(lvl, PlayerPrefs.GetInt("lvl_engine"));
		Assert.Equal(0, PlayerPrefs.GetInt("car_cost"));
		p.Do("click 640 432", "run 2");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
		p.Clean();
	}

	[Theory]
	[InlineData(0, 0, 0.01f, 0.0005f, 0.1f, 0.1f)]
	[InlineData(2, 5, 0.275f, 0.017f, 1.97f, 1.31f)]
	public void the_bars_follow_the_car_and_its_levels(int car, int lvl, float speed, float friction, float defense, float hydraulics)
	{
		// Car 0 at level 0 and car 2 at level 5 must give these bar values, compared to three
		// places, or four for friction.
		Garage(car, 0, lvl);
		Assert.Equal(speed, Bar("scaler_speed"), 3);
		Assert.Equal(friction, Bar("scaler_friction"), 4);
		Assert.Equal(defense, Bar("scaler_defense"), 3);
		Assert.Equal(hydraulics, Bar("scaler_hydraulics"), 3);
	}
}
