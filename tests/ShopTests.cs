using UnityEngine;
using Xunit;

public class ShopTests
{
	// The shop for a career that owns car `car` and has `money`; the OK button of a box sits at (640, 432).
	static Play Shop(int car, int money)
	{
		Play p = new Play("scene_shop");
		PlayerPrefs.SetString("language", "eng");
		PlayerPrefs.SetInt("car_number", car);
		PlayerPrefs.SetInt("money", money);
		// Armor starts at 7 so the tests can tell whether a purchase reset the upgrades or left
		// them alone.
		PlayerPrefs.SetInt("lvl_armor", 7);
		return p.Do("run 10");
	}

	static float Bar(string stat)
	{
		// The bar is found by name, and its value is read by reflection from the field curr_value.
		Component bar = GameObject.Find("scaler_" + stat).GetComponent("shop_" + stat + "_s");
		return (float)bar.GetType().GetField("curr_value").GetValue(bar);
	}

	[Fact]
	public void browsing_shows_the_car_in_view_and_its_stats()
	{
		// Both the arrow keys and the letter keys browse between cars.
		Play p = Shop(0, 5000).Do("key right", "key d", "run 40");
		float alpha = GUI.drawn.Find(d => d.text == "press ENTER to buy").color.a;
		p.Do("run 10");
		// The prompt's alpha changes within ten frames, so the prompt fades rather than standing
		// still.
		Assert.NotEqual(alpha, GUI.drawn.Find(d => d.text == "press ENTER to buy").color.a);
		Assert.Contains("Acid Bandit", p.output);
		Assert.Contains("CLASS: C\nWEAPON: LASER\nPRICE: $12,000", p.output);
		Assert.Equal(0.2f, Bar("speed"), 4);
		Assert.Equal(0.8f, Bar("defense"), 4);
		Assert.True(GameObject.Find("camera").transform.position.x > 15f);
		p.Do("key left", "key a", "key a", "run 1");
		Assert.Equal(0.01f, Bar("speed"), 4);
		Assert.Equal(0.0005f, Bar("friction"), 5);
		p.Clean();
	}

	[Fact]
	public void enter_buys_a_better_car_and_the_purchase_is_kept()
	{
		// 10000 minus the car's price leaves 4000, so this car costs 6000.
		Play p = Shop(0, 10000).Do("key right", "key return", "run 8");
		Assert.Contains("Congratulation!\nYou purchased this car!", p.output);
		Assert.Equal(1, PlayerPrefs.GetInt("car_number"));
		Assert.Equal(4000, PlayerPrefs.GetInt("money"));
		p.Do("click 640 432", "run 2");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
		Assert.Contains("$4,000", p.output);
		p.Clean();
		// A new Play on the same folder shows that the car and money were saved.
		Play again = new Play("scene_shop", p.folder).Do("run 5");
		Assert.Equal(1, PlayerPrefs.GetInt("car_number"));
		Assert.Contains("$4,000", again.output);
	}

	[Fact]
	public void escape_goes_back_to_the_event_map()
	{
		Play p = Shop(0, 5000).Do("key escape");
		Assert.Contains("== level scene_missions", p.output);
	}

	[Theory]
	[InlineData(0, 5000, "key right", "Not enough money!")]
	[InlineData(1, 50000, "key right", "You don\u2019t need a second car!")]
	[InlineData(2, 50000, "key right", "You don\u2019t need this piece of garbage.")]
	public void the_price_check_refuses_with_its_box(int car, int money, string key, string box)
	{
		// A refusal changes nothing: car, money and armor level stay as given. Return also closes
		// the box.
		Play p = Shop(car, money).Do(key, "key return", "run 8");
		Assert.Contains(box, p.output);
		Assert.Equal(car, PlayerPrefs.GetInt("car_number"));
		Assert.Equal(money, PlayerPrefs.GetInt("money"));
		Assert.Equal(7, PlayerPrefs.GetInt("lvl_armor"));
		p.Do("key return", "run 2");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
		p.Clean();
	}

	[Fact]
	public void the_first_car_is_bought_and_the_upgrades_start_again()
	{
		// car_number -1 means no car yet. The first car costs 3000 of the 5000, and the upgrade
		// levels reset to 0, or 3 for weapon and nitro.
		Play p = Shop(-1, 5000).Do("key return", "run 8");
		Assert.Contains("Congratulation!\nYou purchased your first car.\nNow you can start the race!", p.output);
		Assert.Equal(0, PlayerPrefs.GetInt("car_number"));
		Assert.Equal(2000, PlayerPrefs.GetInt("money"));
		foreach (string lvl in new[] { "armor", "hydra", "tire", "engine" }) Assert.Equal(0, PlayerPrefs.GetInt("lvl_" + lvl));
		Assert.Equal(3, PlayerPrefs.GetInt("lvl_weapon"));
		Assert.Equal(3, PlayerPrefs.GetInt("lvl_nitro"));
		p.Clean();
	}

	[Fact]
	public void money_is_written_with_thousands_commas()
	{
		new Play("scene_shop");
		shop_camera_s shop = GameObject.Find("camera").GetComponent<shop_camera_s>();
		money_back_s panel = GameObject.Find("money_back").GetComponent<money_back_s>();
		// Both classes must format alike, with a comma every three digits.
		foreach (var (value, text) in new[] { (0, "$0"), (999, "$999"), (1000, "$1,000"), (123456, "$123,456"), (1234567, "$1,234,567") })
		{
			Assert.Equal(text, shop.convert_to_money(value));
			Assert.Equal(text, panel.convert_to_money(value));
		}
	}
}
