// The event map (scene_missions): the list of the 25 events, its scrolling, the info panel, the money and score panels,
// and the buttons to the race, the garage, the shop, the main menu and the online rating.
using UnityEngine;

public static partial class Levels
{
	static void scene_missions()
	{
		GameObject click = Sound("sound_click");
		GameObject message = Message();
		GameObject[] rows = new GameObject[6];
		for (int i = 0; i < 6; i++)
			Add<event_line_s>(rows[i] = Obj("event_line" + i), "line_number", (float)i, "sound_click", click);
		// The story and info texts are written by the controller itself (set_text_eng / set_text) into these 25 slots.
		Add<event_line_controller_s>(Obj("event_lines"), "all_lines", rows, "total_lines", 25,
			"event_text", new string[25], "event_info", new string[25]);
		Add<arrow_up_s>(Obj("arrow_up"), "sound_click", click);
		Add<arrow_down_s>(Obj("arrow_down"), "sound_click", click);
		// A vertical bar right of the rows, as tall as the six of them (the koeffs are times the screen height).
		Add<slidebar_s>(Obj("slidebar"), "x_koeff", 0.42f, "y_koeff", 0.265f, "width_koeff", 0.456f, "height_koeff", 0.06f);
		Add<button_start_s>(Obj("button_start"), "message", message);
		Add<button_garage_s>(Obj("button_garage"), "message", message);
		Add<button_shop_s>(Obj("button_shop"));
		Add<button_to_menu_s>(Obj("button_to_menu"));
		Add<button_leaderboard_s>(Obj("button_leaderboard"));
		Add<button_info_s>(Obj("button_info"));
		Add<back_missions_s>(Obj("back_drawer"));
		Add<anim_back_s>(Obj("anim_back"));
	}
}
