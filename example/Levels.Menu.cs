// The main menu (scene_base) with its options overlay and message box prefabs, and the online rating levels.
using UnityEngine;

public static partial class Levels
{
	static void scene_base()
	{
		Add<base_menu_back_s>(Obj("base_menu_back"));
		Add<button_play_s>(Obj("button_play"), "line_number", 0, "message", Message());
		Add<button_options_s>(Obj("button_options"), "line_number", 1, "options_set", OptionsSet(true));
		Add<button_exit_s>(Obj("button_exit"), "line_number", 2);
		Add<button_rus_s>(Obj("button_rus"), "button_image", Tex("flag_rus"));
		Add<button_eng_s>(Obj("button_eng"), "button_image", Tex("flag_eng"));
		Add<language_text_s>(Obj("language_text"));
		Add<debug_info_s>(Obj("debug_info"));
		Add<round_back_s>(Obj("round_back"));
		Music();
		Add<id_plugin>(Obj("id_plugin"));
	}

	/// <summary>The music player of a level: its AudioSource follows music_value.</summary>
	public static void Music()
	{
		GameObject music = Obj("music_controller");
		music.AddComponent<AudioSource>();
		Add<music_controller_s>(music);
	}

	/// <summary>The options overlay: scene_base's (OPTIONS) with the volume and resolution sliders, the races' (pause) with the
	/// MUSIC and SOUND rows instead (both write music_value / sound_value, a slider every frame, so one overlay holds one kind);
	/// then END THE RACE, FULLSCREEN and APPLY / CONTINUE on rows 2..4. Each row or slider leaves the levels it is not for.</summary>
	public static GameObject OptionsSet(bool sliders)
	{
		GameObject set = Prefab("options_set", "tag_options"), sound = Sound("sound_change");
		Add<options_set_s>(set);
		if (sliders)
		{
			Add<slider_music_s>(Obj("slider_music", set), "vertical", false, "x_koeff", 0.35f, "y_koeff", 0.2f, "width_koeff", 0.3f, "height_koeff", 0.04f);
			Add<sound_slider_s>(Obj("sound_slider", set), "vertical", false, "x_koeff", 0.35f, "y_koeff", 0.3f, "width_koeff", 0.3f, "height_koeff", 0.04f, "sound_change", sound);
		}
		else
		{
			Add<button_music_s>(Obj("button_music", set), "line_number", 0, "sound_change", sound);
			Add<button_sound_s>(Obj("button_sound", set), "line_number", 1, "sound_change", sound);
		}
		Add<resoluton_slider_s>(Obj("resoluton_slider", set), "vertical", false, "x_koeff", 0.35f, "y_koeff", 0.4f, "width_koeff", 0.3f, "height_koeff", 0.04f);
		Add<button_menu_s>(Obj("button_menu", set), "line_number", 2);
		Add<button_screen_s>(Obj("button_screen", set), "line_number", 3);
		Add<button_close_s>(Obj("button_close", set), "line_number", 4);
		return set;
	}

	/// <summary>The message box: message_s with its OK, YES and NO button prefabs, all tagged tag_message.</summary>
	public static GameObject Message()
	{
		GameObject box = Prefab("message", "tag_message");
		Add<message_s>(box, "message_ok", Add<button_ok_s>(Prefab("message_ok", "tag_message")).gameObject,
			"message_yes", Add<button_yes_s>(Prefab("message_yes", "tag_message")).gameObject,
			"message_no", Add<button_no_s>(Prefab("message_no", "tag_message")).gameObject);
		return box;
	}

	static void scene_get_name()
	{
		Add<welcome_text_s>(Obj("welcome_text"));
		Add<button_name_ok_s>(Obj("button_name_ok"));
	}

	static void scene_rating()
	{
		Add<score_drawer_s>(Obj("score_drawer"));
		foreach (string place in new[] { "first_place", "second_place", "third_place" }) Add<board_third_place_s>(Obj(place));
		Add<board_slider_s>(Obj("board_slider"), "x_koeff", 0.02f, "y_koeff", 0.3f, "width_koeff", 0.6f, "height_koeff", 0.04f);
		Add<button_board_back_s>(Obj("button_board_back"));
		Add<process_text_s>(Obj("process_text"));
		Add<id_plugin>(Obj("id_plugin"));
	}
}
