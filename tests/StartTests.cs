/*
 * Each test starts the game at the splash level through Play and checks saved PlayerPrefs, screen
 * settings, drawn pictures and the level reached.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void first_launch_writes_defaults_and_splash_leads_to_the_menu()
	{
		// After 600 runs the splash has given way to scene_base, with first-launch defaults saved.
		Play p = new Play("splash").Do("run 600");
		Assert.Contains("== level scene_base", p.lines);
		Assert.Equal("eng", PlayerPrefs.GetString("language"));
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
		Assert.Equal(-1, PlayerPrefs.GetInt("car_number"));
		Assert.Equal("NOTHING", PlayerPrefs.GetString("score_for_event0"));
		Assert.Equal(1280, Screen.width);
		Assert.True(Screen.fullScreen);
		Assert.Contains("  \"PLAY\"", p.lines);
		p.Clean();
	}

	[Fact]
	public void splash_shows_the_folder_pictures_fading_and_space_skips_it()
	{
		string folder = Directory.CreateTempSubdirectory("game").FullName;
		Directory.CreateDirectory(Path.Combine(folder, "splash"));
		File.WriteAllText(Path.Combine(folder, "splash", "splash1.jpg"), "");
		File.WriteAllText(Path.Combine(folder, "splash", "splash2.jpg"), "");
		// After four runs the second picture is drawn under a black overlay at alpha 0.8.
		Play p = new Play("splash", folder).Do("run 4");
		Assert.Equal("splash2.jpg", GUI.drawn[0].text);
		Assert.Equal(0.8f, GUI.drawn.Single(d => d.text == "black").color.a, 3);
		// Later the first picture shows while the level is still splash.
		p.Do("run 250");
		Assert.Equal("splash1.jpg", GUI.drawn[0].text);
		Assert.Equal("splash", Application.loadedLevelName);
		p.Do("key space");
		Assert.Equal("scene_base", Application.loadedLevelName);
		p.Clean();
	}

	[Fact]
	public void s_d_f9_wipes_the_saved_values_and_a_second_start_keeps_them()
	{
		Play p = new Play("splash").Do("run 5");
		PlayerPrefs.SetInt("money", 7);
		// A second start on the same folder keeps the changed money instead of rewriting 5000.
		new Play("splash", p.folder).Do("run 5");
		Assert.Equal(7, PlayerPrefs.GetInt("money"));
		// Without splash pictures the splash lasts one frame: the keys are held from the start.
		p = new Play("splash", p.folder).Do("hold s", "hold d", "key f9");
		// Holding s and d while pressing F9 deletes every saved value and prints Memory is clear.
		Assert.Empty(PlayerPrefs.All());
		Assert.Contains("Memory is clear", p.lines);
		p.Clean();
	}
}
