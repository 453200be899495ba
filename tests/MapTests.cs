// The event map (scene_missions), played at 1280x720 after a first launch wrote the defaults.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the map with Map, clicks or touches the GUI with Play.Do commands, then checks
/// the printed lines, the GUI.drawn list and PlayerPrefs.
/// </summary>
public class MapTests
{
	// Centres of the click rectangles (GUI points): rows, arrows, slide bar, the round buttons, the message box's OK.
	const string row1 = "click 156 218", row2 = "click 156 273", down = "click 142 554", up = "click 142 155";
	const string start = "click 640 230", garage = "click 510 360", shop = "click 770 360", menu = "click 640 490",
		rating = "click 640 669", ok = "click 640 410";

	/// <summary>A first launch (defaults written), then the given saved values, then the event map.</summary>
	internal static Play Map(params object[] prefs)
	{
		// The splash and the space press make the first launch write its defaults. The prefs below
		// are written after that, so the defaults cannot overwrite them.
		Play p = new Play("splash").Do("run 2", "key space", "run 2");
		// prefs holds key and value pairs. An int value goes through SetInt and any other value is
		// cast to string, so Map("money", 1234567, "score_for_event0", "120") calls SetInt once
		// and SetString once. An odd count or a float value throws.
		for (int i = 0; i < prefs.Length; i += 2)
			if (prefs[i + 1] is int) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
			else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
		// The level restarts on the same host and folder, so the prefs just written are what the
		// map reads.
		p.host.Start("scene_missions");
		// Ten frames let the map's start-up messages, payouts and totals settle before a test
		// reads anything.
		return p.Do("run 10");
	}

	/// <summary>
	/// The invariant culture keeps the separators fixed on any machine: 1234567 gives "$1,234,567".
	/// </summary>
	static string Dollars(int n) { return "$" + n.ToString("N0", System.Globalization.CultureInfo.InvariantCulture); }

	/// <summary>
	/// Each entry reads like "[lock_image] (x,y ...", which is the form the StartsWith and Contains
	/// checks match against.
	/// </summary>
	static string[] Shown() { return GUI.drawn.Select(d => d.ToString()).ToArray(); }

	[Fact]
	public void rows_show_locks_and_a_selected_event_shows_its_story_or_blocked()
	{
		Play p = Map("time_for_event0", "01:23:45", "score_for_event0", "120");
		// Six rows fit on the map, so a fresh map shows events 1 to 6.
		for (int n = 1; n <= 6; n++) Assert.Contains("  \"Event: " + n + "\"", p.lines);
		// Only event 1 is open, so rows 2 to 6 each carry one lock.
		Assert.Equal(5, Shown().Count(s => s.Contains("[lock_image]")));
		p.Do(row1, "run 12");
		Assert.Contains(p.lines, l => l.Contains("Event 1 - Memories."));
		// The story block joins its values with newlines: laps, 5, allowed, then the stored time
		// and score of event 0.
		Assert.Contains(p.lines, l => l.Contains("3 LAPS\n  5\n  ALLOWED\n  01:23:45\n  120"));
		// Only the selected row gets the highlight image.
		Assert.Equal(1, Shown().Count(s => s.Contains("[ef_image]")));
		p.Do(row2, "run 2");
		Assert.Contains(p.lines, l => l.Contains("THE EVENT IS BLOCKED"));
		p.Clean();
	}

	[Fact]
	public void russian_texts_follow_the_language()
	{
		// The language is saved before the map starts, so every text is built in Russian.
		Play p = Map("language", "rus").Do(row1, "run 2");
		Assert.Contains("  \"Событие: 1\"", p.lines);
		Assert.Contains(p.lines, l => l.Contains("Событие 1 - Воспоминания."));
		Assert.Contains(p.lines, l => l.Contains("ЗАЕЗДА НЕ БЫЛО"));
		p.Clean();
	}

	[Fact]
	public void arrows_wheel_and_slide_bar_scroll_within_bounds_in_step_and_saved()
	{
		// Pressing up at the top keeps upper_line at 0, and the up arrow at (105,127) is not
		// drawn.
		Play p = Map().Do(up, "run 15");
		Assert.Equal(0, PlayerPrefs.GetInt("upper_line"));
		Assert.DoesNotContain(Shown(), s => s.StartsWith("[button_image] (105,127 "));
		// One arrow step plus one wheel notch down gives upper_line 2, so the rows show events 3
		// to 8.
		p.Do(down, "run 15", "scroll -1", "run 2");
		Assert.Equal(2, PlayerPrefs.GetInt("upper_line"));
		Assert.Contains("  \"Event: 8\"", p.lines);
		Assert.Contains(Shown(), s => s.StartsWith("[slide_button] (302,222 "));
		// The drag runs past the bar's bottom and clamps to the last position. That is upper_line
		// 19, so the bottom row is event 25 (19 + 6).
		p.Do("mouse 323 250", "hold mouse 0", "run 2", "mouse 323 700", "run 3", "release mouse 0", "run 3");
		Assert.Equal(19, PlayerPrefs.GetInt("upper_line"));
		Assert.Contains("  \"Event: 25\"", p.lines);
		// At the bottom, down and the wheel do nothing; the down arrow at (105,583) is hidden and
		// the up arrow is shown.
		p.Do(down, "run 15", "scroll -1", "run 2");
		Assert.Equal(19, PlayerPrefs.GetInt("upper_line"));
		Assert.DoesNotContain(Shown(), s => s.StartsWith("[button_image] (105,583 "));
		Assert.Contains(Shown(), s => s.StartsWith("[button_image] (105,127 "));
		p.Do(up, "run 15", "scroll 1", "run 2");
		Assert.Equal(17, PlayerPrefs.GetInt("upper_line"));
		// upper_line is saved, so the reloaded map opens at 17 with event 18 as its first row. The
		// check skips to the last level marker so it reads only the reload's lines.
		p.host.Start("scene_missions");
		p.Do("run 3");
		Assert.Contains("  \"Event: 18\"", p.lines.Skip(p.lines.LastIndexOf("== level scene_missions")));
		p.Clean();
	}

	[Fact]
	public void the_slide_bar_takes_a_press_and_a_release_in_frames_with_no_fixed_step()
	{
		// From 50 frames a second, the first frame after "fps 100" runs no fixed step, the next one does, and so on.
		Play p = Map().Do("fps 100", "mouse 323 250", "hold mouse 0", "run 1", "mouse 323 700", "run 3", "release mouse 0", "run 1",
			"mouse 323 250", "run 2");
		// The drag still reaches the end (19, slider 1) even though the press frame ran no fixed
		// step. The later move back to 250, made after the release, does not move the bar.
		Assert.Equal(19, PlayerPrefs.GetInt("upper_line"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("slider_value"));
		p.Clean();
	}

	[Fact]
	public void panels_show_money_and_the_total_of_best_scores()
	{
		// The total is the sum of best scores: 120 + 450 = 570. It is shown and also saved as
		// total_score.
		Play p = Map("money", 1234567, "score_for_event0", "120", "score_for_event3", "450");
		Assert.Contains("  \"$1,234,567\"", p.lines);
		Assert.Contains("  \"570\"", p.lines);
		Assert.Equal(570, PlayerPrefs.GetInt("total_score"));
		p.Clean();
	}

	[Fact]
	public void start_without_a_car_says_so_ok_closes_and_event_1_loads_scene0()
	{
		// event_open 5 makes row 2 selectable, so Start gets as far as the car check.
		Play p = Map("event_open", 5).Do(row2, "run 6", start, "run 8");
		Assert.Contains(p.lines, l => l.Contains("You must buy a car."));
		p.Do(ok, "run 2");
		// OK removes every object tagged as a message.
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
		// Event 1 starts with no car owned. It loads scene0, since the level number is the event
		// number minus one.
		p.Do(row1, "run 6", start, "run 1");
		Assert.Equal("scene0", Application.loadedLevelName);
		p.Clean();
	}

	[Theory]
	[InlineData(0, 6, false)]
	[InlineData(1, 6, true)]
	[InlineData(2, 22, false)]
	[InlineData(3, 25, true)]
	public void start_needs_the_class_of_the_event(int car, int ev, bool loads)
	{
		// Rows are 55 points apart, so y 493 is row 6. upper_line ev - 6 puts event ev in that
		// row: for ev 25, upper_line is 19. car_number equals pre_car_number, so no auction runs.
		Play p = Map("event_open", 24, "car_number", car, "pre_car_number", car, "upper_line", ev - 6)
			.Do("click 156 493", "run 6", start, "run 1");
		// A start that is allowed loads scene(ev-1); for car 3 on event 25 that is scene24.
		Assert.Equal(loads ? "scene" + (ev - 1) : "scene_missions", Application.loadedLevelName);
		// The class warning appears exactly when the level does not load.
		Assert.Equal(!loads, p.lines.Any(l => l.Contains("Class of your car too low!")));
		p.Clean();
	}

	[Fact]
	public void class_needed_per_event_is_the_class_each_event_shows()
	{
		Map();
		event_line_controller_s lines = (event_line_controller_s)GameObject.Find("event_lines").GetComponent("event_line_controller_s");
		button_start_s start = (button_start_s)GameObject.Find("button_start").GetComponent("button_start_s");
		// need_car_class is private, so reflection reads it.
		int[] need = (int[])typeof(button_start_s).GetField("need_car_class", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(start);
		for (int e = 0; e < 25; e++)
		{
			int at = lines.event_info[e].IndexOf("CLASS OF CAR: ");
			// The letter after the 14-character "CLASS OF CAR: " prefix maps F to 0 through A to
			// 4. An event text with no class line must need -1.
			Assert.Equal(at < 0 ? -1 : "FDCBA".IndexOf(lines.event_info[e][at + 14]), need[e]);
		}
	}

	// 30% of the old car's base price and its upgrades, rounded up; in floats 0.3f makes a whole 30% one dollar more.
	[Theory]
	[InlineData(0, 0, 901)]
	[InlineData(1, 500, 1951)]
	[InlineData(3, 1001, 6301)]
	public void a_better_car_sells_the_old_one_at_auction(int old_car, int cost, int payout)
	{
		// car_number differs from pre_car_number, so the map sells the old car on arrival. The
		// payout is added to the first launch's 5000.
		Play p = Map("car_number", 4, "pre_car_number", old_car, "car_cost", cost);
		Assert.Equal(5000 + payout, PlayerPrefs.GetInt("money"));
		Assert.Contains(p.lines, l => l.Contains("You got: " + Dollars(payout)));
		// The upgrade cost is cleared and the new car becomes the previous one, so a second
		// arrival pays nothing.
		Assert.Equal(0, PlayerPrefs.GetInt("car_cost"));
		Assert.Equal(4, PlayerPrefs.GetInt("pre_car_number"));
		p.Do(ok, "run 2");
		// After OK, the money panel shows the new total.
		Assert.Contains("  \"" + Dollars(5000 + payout) + "\"", p.lines);
		p.Clean();
	}

	[Fact]
	public void the_first_car_and_a_second_arrival_pay_nothing_and_the_rating_reminder_shows_once()
	{
		// car_number equals the default previous car, so there is no sale. A show_message_rating
		// of 1 brings up the reminder once.
		Play p = Map("car_number", 0, "show_message_rating", 1);
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
		Assert.DoesNotContain(p.lines, l => l.Contains("auction"));
		Assert.Contains(p.lines, l => l.Contains("Don't forget submit your score!"));
		// The counter moves on to 2, which keeps the reminder from coming back on the reload
		// below.
		Assert.Equal(2, PlayerPrefs.GetInt("show_message_rating"));
		p.Do(ok, "run 2");
		p.host.Start("scene_missions");
		p.Do("run 10");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tag_message"));
		p.Clean();
	}

	[Fact]
	public void buttons_hint_and_lead_to_garage_shop_menu_and_rating()
	{
		// Hovering each round button for a frame draws its hint.
		Play p = Map().Do("mouse 510 360", "run 1", "mouse 770 360", "run 1", "mouse 640 490", "run 1", "mouse 640 669", "run 1");
		foreach (string hint in new[] { "GO TO GARAGE", "GO TO SHOP", "MAIN MENU", "ONLINE RATING" })
			Assert.Contains("  \"" + hint + "\"", p.lines);
		// With no car owned, the garage answers with the same message as Start.
		p.Do(garage, "run 8");
		Assert.Contains(p.lines, l => l.Contains("You must buy a car."));
		p.Do(ok, "run 2", shop, "run 1");
		Assert.Equal("scene_shop", Application.loadedLevelName);
		p.Clean();
		// Each Goes call builds a fresh map. The rating button leads to the name entry until
		// rating_name is set, and the garage opens once a car is owned.
		Goes("scene_base", new object[0], menu);
		Goes("scene_base", new object[0], "key escape");
		Goes("scene_get_name", new object[0], rating);
		Goes("scene_rating", new object[] { "rating_name", "Bob_0.5" }, rating);
		Goes("scene_garage", new object[] { "car_number", 0, "pre_car_number", 0 }, garage);
	}

	/// <summary>
	/// Only message box clones count, so other objects tagged as messages do not.
	/// </summary>
	static int Boxes() { return GameObject.FindGameObjectsWithTag("tag_message").Count(g => g.name == "message(Clone)"); }

	/// <summary>
	/// A button press shows up as one more AudioSource, so a count that does not change means no
	/// button reacted.
	/// </summary>
	static int Sounds() { return Object.FindObjectsOfType(typeof(AudioSource)).Length; }

	[Fact]
	public void a_touch_works_on_each_drawn_button_once_and_not_where_start_put_its_mask()
	{
		Play p = Map("event_open", 1);
		int sounds = Sounds();
		// The touch falls on the left part of row 1's rectangle. It selects event 1 and plays one
		// sound.
		p.Do("touch 60 218", "run 6");
		Assert.Contains(p.lines, l => l.Contains("Event 1 - Memories."));
		Assert.Equal(sounds + 1, Sounds());
		p.Do("touch 142 554", "run 15", "touch 142 554", "run 15");
		Assert.Equal(2, PlayerPrefs.GetInt("upper_line"));
		sounds = Sounds();
		// These points lie outside every drawn button. Nothing reacts: no level load, no box, no
		// scroll and no sound.
		p.Do("touch 800 440", "run 2", "touch 400 240", "run 2");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		Assert.Equal(0, Boxes());
		Assert.Equal(2, PlayerPrefs.GetInt("upper_line"));
		Assert.Equal(sounds, Sounds());
		p.Do("touch 142 155", "run 15");
		Assert.Equal(1, PlayerPrefs.GetInt("upper_line"));
		// After scrolling up once, row 1 holds event 2. Start with no car gives exactly one box.
		p.Do("touch 60 218", "run 6", "touch 640 230", "run 6");
		Assert.Equal(1, Boxes());
		p.Do(ok, "run 2", "touch 510 360", "run 6");
		Assert.Equal(1, Boxes());
		p.Do(ok, "run 2", "touch 770 360", "run 1");
		Assert.Equal("scene_shop", Application.loadedLevelName);
		p.Clean();
	}

	static void Goes(string level, object[] prefs, string command)
	{
		// Clean runs before the level check, so a console error fails the test first.
		Map(prefs).Do(command, "run 1").Clean();
		Assert.Equal(level, Application.loadedLevelName);
	}
}
