/*
 * Runs the main menu from a fresh first launch and tests it through clicks, touches, drags and
 * held keys. The checks read PlayerPrefs, printed lines, GUI.drawn, objects tagged as options or
 * messages, and the host's quit flag. The options overlay must block the menu under it and store
 * its slider, fullscreen and resolution values. One test also checks touches on a race's pause
 * rows in the same folder. The cheat test writes a shared rating board file next to the player
 * folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// The first launch's defaults (full screen 1280x720), then the menu, its buttons taking clicks.
	static Play Menu(string folder = null) { return new Play("splash", folder).Do("run 7"); }

	/// <summary>
	/// Press, move and release each get their own frame, so the slider sees them in separate
	/// updates.
	/// </summary>
	static Play Drag(Play p, string from, string to) { return p.Do("run 1", "mouse " + from, "hold mouse 0", "run 1", "mouse " + to, "run 1", "release mouse 0", "run 1"); }

	/// <summary>
	/// The live volume of the music source, used to check that a slider applies at once and does
	/// not just store a value.
	/// </summary>
	static float music_volume { get { return GameObject.Find("music_controller").GetComponent<AudioSource>().volume; } }

	[Fact]
	public void flags_switch_every_menu_text_and_the_menu_draws_its_decor()
	{
		Play p = Menu();
		Assert.Contains(GUI.drawn, d => d.text == "round");
		Assert.Contains(GUI.drawn, d => d.text.StartsWith("debug info:"));
		// The flags sit at the bottom left: x 50 is Russian and x 147 is English. Each one changes
		// the saved language and the texts at once.
		p.Do("click 50 668");
		Assert.Equal("rus", PlayerPrefs.GetString("language"));
		foreach (string text in new[] { "КАРЬЕРА", "НАСТРОЙКИ", "ВЫХОД", "Язык:" }) Assert.Contains("  \"" + text + "\"", p.lines);
		Assert.Contains(GUI.drawn, d => d.text == "title_rus");
		p.Do("click 147 668");
		Assert.Equal("eng", PlayerPrefs.GetString("language"));
		Assert.Contains(GUI.drawn, d => d.text == "PLAY");
		p.Clean();
	}

	[Fact]
	public void play_opens_the_event_map_and_exit_quits()
	{
		Play p = Menu().Do("click 100 218");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		// A fresh menu in a new folder; the exit button only sets the host's quit flag.
		p = Menu().Do("click 100 328");
		Assert.True(p.host.quit);
		p.Clean();
	}

	[Fact]
	public void a_touch_presses_the_button_drawn_there_and_nothing_beside_it()
	{
		// Both touches land beside buttons, so the language, level, overlay and quit flag all stay
		// as they were.
		Play p = Menu().Do("touch 700 400", "touch 290 260", "run 2");
		Assert.Equal("eng", PlayerPrefs.GetString("language"));
		Assert.Equal("scene_base", Application.loadedLevelName);
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_options"));
		Assert.False(p.host.quit);
		p.Do("touch 50 668", "touch 700 400");
		Assert.Equal("rus", PlayerPrefs.GetString("language"));
		// The race pause's MUSIC and SOUND rows: a touch steps its own row once.
		p.Clean();
		// The same folder keeps the prefs. car_number is written before the level runs its first
		// frame.
		p = new Play("scene1", p.folder);
		PlayerPrefs.SetInt("car_number", 0);
		// One touch on the MUSIC row steps only music, wrapping it to 0, while sound stays at 80.
		// The next touch steps only sound, to 90.
		p.Do("run 2", "key escape", "run 6", "touch 640 218");
		Assert.Equal(new[] { 0f, 80f }, new[] { PlayerPrefs.GetFloat("music_value"), PlayerPrefs.GetFloat("sound_value") });
		p.Do("touch 640 273");
		Assert.Equal(new[] { 0f, 90f }, new[] { PlayerPrefs.GetFloat("music_value"), PlayerPrefs.GetFloat("sound_value") });
		p.Clean();
	}

	[Fact]
	public void the_options_overlay_blocks_the_menu_and_its_sliders_store_the_volumes()
	{
		// The overlay is open, so the click on PLAY underneath must not load the map.
		Play p = Menu().Do("click 100 273", "run 6", "click 100 218");
		Assert.Single(GameObject.FindGameObjectsWithTag("tag_options"));
		Assert.Equal("scene_base", Application.loadedLevelName);
		// Dragging to the far left clamps music to 0, and the music source goes silent at once.
		// Stopping mid-screen sets sound to 50.
		Drag(p, "800 158", "400 158");
		Assert.Equal(0f, PlayerPrefs.GetFloat("music_value"));
		Assert.Equal(0f, music_volume);
		Drag(p, "820 230", "640 230");
		Assert.Equal(50f, PlayerPrefs.GetFloat("sound_value"));
		p.Do("click 640 437", "run 6");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_options"));
		p.Do("click 100 218");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		p.Clean();
	}

	[Fact]
	public void fullscreen_switches_to_a_window_and_back_to_the_chosen_resolution()
	{
		Play p = Menu();
		// The resolution is stored before the overlay opens, so its label reads the chosen size.
		PlayerPrefs.SetFloat("resolution", 0.5f);
		p.Do("click 100 273", "run 6");
		Assert.Contains("  \"RESOLUTION:1280x800\"", p.lines);
		// The window size is 960x540 and screen_mode is saved as 0. Toggling back restores the
		// chosen 1280x800 in full screen.
		p.Do("click 640 382");
		Assert.Equal(new[] { 960, 540 }, new[] { Screen.width, Screen.height });
		Assert.False(Screen.fullScreen);
		Assert.Equal(0f, PlayerPrefs.GetFloat("screen_mode"));
		p.Do("click 480 287");
		Assert.Equal(new[] { 1280, 800 }, new[] { Screen.width, Screen.height });
		Assert.True(Screen.fullScreen);
		p.Do("click 640 485");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_options"));
		p.Clean();
	}

	[Fact]
	public void the_layout_slider_takes_a_drag_at_any_frame_rate()
	{
		// At 100 frames a second, the press frame runs no fixed step. A saved slider value shows
		// the drag was still taken.
		Menu().Do("attach slidebar_base_s vertical=false x_koeff=0.1 y_koeff=0.9 width_koeff=0.5 height_koeff=0.05", "fps 100",
			"mouse 100 666", "hold mouse 0", "run 1", "mouse 400 666", "run 1", "release mouse 0", "run 1").Clean();
		Assert.Equal(0.97f, PlayerPrefs.GetFloat("slider_value"));
	}

	[Fact]
	public void cheats_open_every_event_or_wipe_the_game_and_its_board_entry()
	{
		// With s and d held, F11 gives 1000000 money and opens all 25 events.
		Play p = Menu().Do("hold s", "hold d", "key f11", "release s", "release d", "run 2");
		Assert.Equal(1000000, PlayerPrefs.GetInt("money"));
		Assert.Equal(25, PlayerPrefs.GetInt("event_open"));
		Assert.Contains(p.lines, l => l.Contains("Cheat is activated."));
		p.Do("key return", "run 1");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));

		// The board file sits in the parent of the player folder, next to folder "a". The splash
		// run gives that player a first launch before the name is set.
		string folder = Path.Combine(Directory.CreateTempSubdirectory("players").FullName, "a");
		File.WriteAllLines(Path.Combine(folder, "..", "rating_board.txt"), new[] { "Ann_0.1\t900", "Bob_0.2\t500" });
		new Play("splash", folder).Do("run 1");
		PlayerPrefs.SetString("rating_name", "Bob_0.2");
		p = Menu(folder).Do("hold s", "hold d", "key f12", "run 1");
		// F12 clears every pref, shows one message and removes only this player's line from the
		// board.
		Assert.Empty(PlayerPrefs.All());
		Assert.Contains(p.lines, l => l.Contains("The game memory and online progress is clear"));
		Assert.Single(GameObject.FindGameObjectsWithTag("tag_message"));
		Assert.Equal(new[] { "Ann_0.1\t900" }, File.ReadAllLines(Path.Combine(folder, "..", "rating_board.txt")));
		p.Clean();
	}
}
