/*
 * Each test gives several game folders one shared rating_board.txt, scripts input through Play's
 * Do commands, and checks printed lines, drawn GUI labels, PlayerPrefs and the board file. Player
 * writes one folder's saved values and runs it, so players can take turns against the same board.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RatingTests
{
	// A player's game folder beside the others (they share the board file), with what a career has saved.
	static Play Player(string players, string folder, string level, int total_score, string rating_name = "")
	{
		// The prefs are written after the Play is built and before its first run, so that run
		// starts with them.
		Play p = new Play(level, Path.Combine(players, folder));
		PlayerPrefs.SetString("language", "eng");
		PlayerPrefs.SetString("name_id", "_0." + folder);
		PlayerPrefs.SetInt("total_score", total_score);
		PlayerPrefs.SetString("rating_name", rating_name);
		return p.Do("run 5");
	}

	static string board(string players) { return File.ReadAllText(Path.Combine(players, "rating_board.txt")); }

	[Fact]
	public void two_players_enter_their_names_and_both_see_the_board_best_first()
	{
		string players = Directory.CreateTempSubdirectory("players").FullName;
		// The name is cut before name_id is appended, so Alexandrovich becomes Alexandrov and is
		// stored as Alexandrov_0.1; click 640 604 presses OK.
		Play p = Player(players, "1", "scene_get_name", 800).Do("type \b\b\b\b\b\bAlexandrovich", "click 640 604", "run 2");
		Assert.Equal("Alexandrov_0.1", PlayerPrefs.GetString("rating_name"));
		Assert.Contains("== level scene_rating", p.lines);
		Assert.Contains("  \"Your Rank: 1\nYour Score: 800\"", p.lines);
		p.Clean();
		p = Player(players, "2", "scene_get_name", 1200).Do("type \b\b\b\b\b\bBoris", "click 640 604", "run 2");
		// Names and scores are separate labels, each starting with an empty line, and Boris's 1200
		// ranks above 800.
		Assert.Contains(p.lines, l => l.StartsWith("  \"\n1: Boris\n2: Alexandrov\n"));
		Assert.Contains(p.lines, l => l.StartsWith("  \"\n1200\n800\n"));
		Assert.Contains("  \"Your Rank: 1\nYour Score: 1200\"", p.lines);
		p.Clean();
		// Returning with the saved name skips name entry and shows rank 2 under Boris.
		p = Player(players, "1", "scene_rating", 800, "Alexandrov_0.1");
		Assert.Contains(p.lines, l => l.StartsWith("  \"\n1: Boris\n2: Alexandrov\n"));
		Assert.Contains("  \"Your Rank: 2\nYour Score: 800\"", p.lines);
		Assert.Equal(new[] { "Boris", "Alexandrov" }, GUI.drawn.Where(d => d.label && d.rect.width == 180f && d.text != "").Select(d => d.text));
		p.Clean();
	}

	[Fact]
	public void a_player_keeps_one_row_and_without_a_name_only_sees_the_board()
	{
		string players = Directory.CreateTempSubdirectory("players").FullName;
		Player(players, "1", "scene_rating", 300, "Ann_0.1");
		// Saving under the same rating name again replaces its row, which leaves 700 instead of
		// two rows.
		Player(players, "1", "scene_rating", 700, "Ann_0.1");
		Assert.Equal("Ann_0.1\t700\n", board(players));
		// Without rating_name the list is padded with empty lines, no rank is shown and nothing is
		// added to the board.
		Play p = Player(players, "2", "scene_rating", 900);
		Assert.Contains("  \"\n1: Ann\n\n\n\n\n\n\n\n\n\"", p.lines);
		Assert.DoesNotContain(p.lines, l => l.Contains("Your Rank"));
		Assert.Equal("Ann_0.1\t700\n", board(players));
		p.Clean();
	}

	[Fact]
	public void a_touch_presses_ok_and_back_where_they_are_drawn_and_nothing_beside_them()
	{
		string players = Directory.CreateTempSubdirectory("players").FullName;
		Play p = Player(players, "1", "scene_get_name", 800).Do("touch 800 400", "run 1");
		Assert.Equal("scene_get_name", Application.loadedLevelName);
		// A touch on OK leads to scene_rating, where a touch at 700 400 changes nothing; 1209 70
		// is back.
		p.Do("touch 640 604", "run 5", "touch 700 400", "run 1");
		Assert.Equal("scene_rating", Application.loadedLevelName);
		p.Do("touch 1209 70");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		p.Clean();
	}

	[Fact]
	public void under_the_reminder_a_touch_on_the_map_s_rating_button_opens_it_and_one_beside_it_does_not()
	{
		// A touch at 800 440, beside the rating button, leaves the map open.
		Play p = MapTests.Map("show_message_rating", 1).Do("touch 800 440", "run 2");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		p.Do("touch 640 669", "run 1");
		Assert.Equal("scene_get_name", Application.loadedLevelName);
		p.Clean();
	}

	[Fact]
	public void the_slide_bar_and_the_wheel_scroll_the_rows_and_back_returns_to_the_map()
	{
		string players = Directory.CreateTempSubdirectory("players").FullName;
		// Thirty rows, P1 to P30, score 999 down to 970, all above Zed's 5.
		File.WriteAllLines(Path.Combine(players, "rating_board.txt"), Enumerable.Range(1, 30).Select(i => "P" + i + "_0.9\t" + (1000 - i)));
		Play p = Player(players, "1", "scene_rating", 5, "Zed_0.1").Do("scroll -1", "run 1");
		Assert.StartsWith("\n10: P10\n", GUI.drawn.First(d => d.label).text);
		// Dragging the bar at x 28 to the bottom leaves ten bare newlines in the first label.
		p.Do("mouse 28 240", "hold mouse 0", "run 1", "mouse 28 700", "run 1", "release mouse 0", "run 1");
		Assert.Equal(new string((char)10, 10), GUI.drawn.First(d => d.label).text);
		// At 100 frames a second, half the frames have no fixed step: the press and the release are still taken.
		p.Do("fps 100", "mouse 28 620", "hold mouse 0", "run 1", "mouse 28 240", "run 1");
		Assert.StartsWith("\n1: P1\n", GUI.drawn.First(d => d.label).text);
		p.Do("release mouse 0", "run 1", "mouse 28 700", "run 2");
		Assert.StartsWith("\n1: P1\n", GUI.drawn.First(d => d.label).text);
		p.Do("click 1209 70");
		Assert.Equal("scene_missions", Application.loadedLevelName);
		p.Clean();
	}
}
