/*
 * Checks the rules that rounds rely on: settings kept in the progress file across Play.Restart,
 * the timer's minute carry, best times by category and difficulty, and the camera slide's end
 * point.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that rounds and menus rest on: settings, the timer, best times, the camera's slide.</summary>
public class RulesTests
{
	[Fact]
	public void SettingsReadTheirDefaultsUntilSavedAndLastToTheNextRun()
	{
		Play.Start();
		Assert.Equal("on", settings.getSetting("music"));
		Assert.Equal("on", settings.getSetting("sound"));
		Assert.Equal("1", settings.getSetting("difficalty"));
		settings.setSetting("difficalty", "3");
		settings.setSetting("sound", "off");
		Play.Restart();
		Assert.Equal("3", settings.getSetting("difficalty"));
		Assert.Equal("off", settings.getSetting("sound"));
		Assert.Equal("on", settings.getSetting("music"));
	}

	[Fact]
	public void TheTimerCarriesSixtySecondsIntoAMinuteAndShowsMinutesAndSeconds()
	{
		Play.PastFirstRun();
		Play.Round("1");
		timer.min = 9;
		timer.second = 59.5f;
		// 59.5 plus one second passes 60, so the minute goes from 9 to 10 and about 0.5 seconds
		// remain.
		Host.Run(1);
		Assert.Equal(10, timer.min);
		Assert.InRange(timer.second, 0.4f, 0.6f);
		Assert.Contains("10 : 00", Play.Shown());
	}

	[Fact]
	public void ABestTimeIsKeptUntilABetterOneComes()
	{
		Play.Start();
		gameGod.gameCategory = "2";
		gameGod.gameDifficalty = "3";
		Assert.Equal("00 : 00", saveTime.getScore("2", "3", "1"));
		timer.min = 1;
		timer.second = 5.7f;
		saveTime.saveScore();
		timer.min = 2;
		saveTime.saveScore();
		// The 1:05.7 time shows as "01 : 05" with the fraction dropped, and the worse 2:05.7 saved
		// after it did not replace it.
		Assert.Equal("01 : 05", saveTime.getHighScore());
		timer.min = 0;
		timer.second = 42;
		saveTime.saveScore();
		Assert.Equal("00 : 42", saveTime.getScore("2", "3", "1"));
		// Another difficulty of the same category keeps its own empty time.
		Assert.Equal("00 : 00", saveTime.getScore("2", "1", "1"));
	}

	[Fact]
	public void ASlideEndsExactlyOnItsTarget()
	{
		Play.Start();
		Vector3 target = new Vector3(12.345f, -6.789f, -10);
		slideMenu.setSlider(target);
		Host.Run(0.02f);
		Assert.NotEqual(target.x, Camera.main.transform.position.x);
		Host.Run(1);
		Vector3 at = Camera.main.transform.position;
		// Comparing the components as tuples demands exact float equality, not nearness.
		Assert.Equal((target.x, target.y, target.z), (at.x, at.y, at.z));
	}
}
