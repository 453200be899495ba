using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void first_launch_writes_defaults_and_splash_leads_to_the_menu()
	{
		Play p = new Play("splash").Do("run 600");
		Assert.Contains("== level scene_base", p.lines);
		Assert.Equal("eng", PlayerPrefs.GetString("language"));
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
		Assert.Equal(-1, PlayerPrefs.GetInt("car_number"));
		Assert.Equal("NOTHING", PlayerPrefs.GetString("score_for_event0"));
		Assert.Equal(1280, Screen.width);
		Assert.True(Screen.fullScreen);
		p.Clean();
	}
}
