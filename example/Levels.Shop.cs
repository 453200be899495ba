// The car shop and the upgrade garage.
using UnityEngine;

public static partial class Levels
{
	// Car prices: cars 0-3 as button_start_s's auction table values them, car 4 above; upgrade prices per owned car.
	static readonly int[] car_prices = { 3000, 6000, 12000, 20000, 30000 }, upgrade_prices = { 300, 500, 800, 1200, 2000 };
	static readonly string[] stats = { "speed", "friction", "defense", "hydraulics" };
	// Bar ends: each stat of the best car fully upgraded (car 4, level 10).
	static readonly float[] stat_max = { 0.55f, 0.04f, 5f, 3.2f };

	static void scene_shop()
	{
		Add<shop_camera_s>(Obj("camera"), "message", Message(), "car_prices", car_prices,
			"sound_cam_move", Sound("sound_cam_move"), "sound_car_buy", Sound("sound_car_buy"));
		for (int i = 0; i < 5; i++) Obj("car_mesh" + (i + 1)).transform.position = new Vector3(10f * i, 0f, 0f);
		Bars<shop_speed_s, shop_friction_s, shop_defense_s, shop_hydraulics_s>();
		Add<money_back_s>(Obj("money_back"), "button_image", Tex("money_back"));
	}

	static void scene_garage()
	{
		GameObject message = Message();
		Upgrade<scaler_armor_s>("armor", message);
		Upgrade<scaler_engine_s>("engine", message);
		Upgrade<scaler_hydra_s>("hydra", message);
		Upgrade<scaler_nitro_s>("nitro", message);
		Upgrade<scaler_tire_s>("tire", message);
		Upgrade<scaler_weapon_s>("weapon", message);
		Bars<scaler_speed_s, scaler_friction_s, scaler_defense, scaler_hydraulics_s>();
		Add<money_back_s>(Obj("money_back"), "button_image", Tex("money_back"));
		Add<info_drawer_s>(Obj("info_drawer"));
		Add<button_to_missions_s>(Obj("button_to_missions"), "button_image", Tex("button_to_missions"));
	}

	/// <summary>The four stat bars, on the objects the shop and the upgrades look up.</summary>
	static void Bars<A, B, C, D>() where A : Component where B : Component where C : Component where D : Component
	{
		Bar<A>(0);
		Bar<B>(1);
		Bar<C>(2);
		Bar<D>(3);
	}

	static void Bar<T>(int k) where T : Component { Add<T>(Obj("scaler_" + stats[k]), "max_value", stat_max[k], "text", Tex(stats[k] + "_text")); }

	static void Upgrade<T>(string name, GameObject message) where T : Component
	{
		Add<T>(Obj("upgrade_" + name), "message", message, "image_item", Tex(name + "_item"), "text", Tex(name + "_text"),
			"scales", Texs("gauge", 17), "prices", Texs("price_car", 5), "prices_int", upgrade_prices,
			"sound_upgrade", Sound("sound_upgrade"), "sound_no_money", Sound("sound_no_money"));
	}
}
