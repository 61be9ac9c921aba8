using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The Menus scene as example/ builds it, played with tap and key.</summary>
public class MenuTests
{
	/// <summary>
	/// Counts plain occurrences; Escape keeps parts such as "[locked]" from being read as a
	/// pattern.
	/// </summary>
	static int times(string shown, string part) { return Regex.Matches(shown, Regex.Escape(part)).Count; }

	static void backFromRound()
	{
		Play.Do("tap pauseIcon");
		Play.Do("tap menuPaused");
	}

	[Fact]
	public void TheMainMenuSlidesToEachPanelAndTheBackKeyReturnsOrQuits()
	{
		Play.Start();
		Assert.True(backgroundMusic.source.isPlaying);
		Assert.Equal("menu music", backgroundMusic.source.clip.name);
		Play.Do("key escape");
		Assert.Equal("false", PlayerPrefs.GetString("firstTime", "true"));
		Assert.Contains("buttonNewGame:New Game", Play.Shown());
		Rigidbody spin = GameObject.Find("buttonSettings").GetComponent<Rigidbody>();
		Play.Do("tap buttonSettings");
		Assert.Contains("music:[music on]", Play.Shown());
		Assert.NotEqual(0, spin.angularVelocity.z);
		Play.Do("key escape");
		Assert.Contains("buttonSettings:Settings", Play.Shown());
		Assert.Equal(0, spin.angularVelocity.z);
		Play.Do("tap buttonLevels");
		Assert.Contains("backLevels:[back]", Play.Shown());
		Play.Do("tap backLevels");
		Play.Do("tap buttonNewGame");
		Assert.Contains("Final Stage", Play.Shown());
		Play.Do("key escape");
		Assert.Contains("buttonLevels:Levels", Play.Shown());
		Assert.False(Engine.quit);
		// A second Escape on the main menu only sets Engine.quit; the host ends the run.
		Play.Do("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void NewGameLoadsTheTutorialOnAFirstRunAndLaterOpensTheCategoryPanel()
	{
		Play.Start();
		Play.Do("tap buttonNewGame");
		Assert.StartsWith("-- Menus --\n[Loading]", Play.Shown());
		Play.Do("wait 1.5");
		Assert.Equal("firstTime", Engine.sceneName);
		Play.PastFirstRun();
		Play.Do("tap buttonNewGame");
		string shown = Play.Shown();
		Assert.Contains("1:[icon] (grey)   2:[icon] (grey)   3:[icon] (grey)", shown);
		Assert.Contains("Animals   Fruits   Colours   [locked]", shown);
		Assert.Contains("0 / 3", shown);
		Assert.Contains("backC:[back]", shown);
		Play.Do("tap backC");
		Assert.Contains("buttonNewGame:New Game", Play.Shown());
		Play.Do("tap buttonNewGame");
		Assert.Contains("backC:[back pressed]", Play.Shown());
		Assert.Contains("4:[icon]", Play.Shown());
	}

	[Fact]
	public void ACategoryPlaysItsPuzzleQuickStartTheLastOneAndALockedFinalStageNothing()
	{
		Play.PastFirstRun();
		settings.setSetting("difficalty", "2");
		Play.Do("tap buttonNewGame");
		Play.Do("tap 2");
		Assert.Contains("[Loading]", Play.Shown());
		Play.Do("wait 2");
		Assert.Equal("gameWorld", Engine.sceneName);
		Assert.Contains("Fruits", Play.Shown());
		Assert.Equal(81, Play.Count("_Letter"));
		backFromRound();
		Play.Restart();
		Play.Do("tap buttonQuickStart");
		Play.Do("wait 2");
		Assert.Contains("Fruits", Play.Shown());
		backFromRound();
		Play.Do("tap buttonNewGame");
		// Category 4 is the Final Stage, still locked here, so the tap loads nothing and the scene
		// stays Menus.
		Play.Do("tap 4");
		Assert.DoesNotContain("[Loading]", Play.Shown());
		Play.Do("wait 3");
		Assert.Equal("Menus", Engine.sceneName);
	}

	[Fact]
	public void BackFromAGameLandsOnTheMainMenuAndThePanelShowsTheCompletion()
	{
		Play.PastFirstRun();
		Play.Round("3");
		Play.Win();
		Play.Do("tap menuCompleted");
		Assert.Contains("buttonNewGame:New Game", Play.Shown());
		Play.Do("tap buttonNewGame");
		// The newline after "3:[icon]" shows that the won category is no longer marked grey.
		Assert.Contains("1:[icon] (grey)   2:[icon] (grey)   3:[icon]\n", Play.Shown());
		Assert.Contains("1 / 3", Play.Shown());
	}

	[Fact]
	public void TheFinalStageUnlocksOnceWhenEveryCategoryIsCompleted()
	{
		Play.PastFirstRun();
		foreach (string category in new[] { "1", "2", "3" })
		{
			// finalLevel stays 0 until all three categories are won and then reads 2. Winning the
			// Final Stage leaves it at 2.
			Assert.Equal(0, PlayerPrefs.GetInt("finalLevel", 0));
			Play.Round(category);
			Play.Win();
			Play.Do("tap menuCompleted");
		}
		string shown = Play.Shown();
		Assert.Equal(GameObject.Find("categoriesPoint").transform.position, GameObject.Find("menuContainer").transform.position);
		Assert.Contains("[unlocked]", shown);
		Assert.Contains("3 / 3", shown);
		Assert.True(GameObject.Find("lockIcon").GetComponent<Animator>().enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("finalLevel", 0));
		Play.Do("key escape");
		Assert.Contains("buttonNewGame:New Game", Play.Shown());
		Play.Round("4");
		Assert.Contains("Nature", Play.Shown());
		Play.Win();
		Play.Do("tap menuCompleted");
		Assert.Contains("buttonNewGame:New Game", Play.Shown());
		Assert.Equal(2, PlayerPrefs.GetInt("finalLevel", 0));
	}

	[Fact]
	public void TheSettingsTogglesFlipSaveAndRuleTheMusicAndTheSounds()
	{
		Play.PastFirstRun();
		Play.Round("1");
		backFromRound();
		AudioSource click = GameObject.Find("buttonSettings").GetComponent<AudioSource>();
		Play.Do("tap buttonSettings");
		Assert.Single(click.oneShots);
		Assert.Contains("music:[music on]   sound:[sound on]", Play.Shown());
		Play.Do("tap music");
		Assert.Contains("music:[music off]", Play.Shown());
		Assert.Equal("off", settings.getSetting("music"));
		foreach (GameObject go in Engine.Objects) Assert.False(go.GetComponent<AudioSource>() != null && go.GetComponent<AudioSource>().isPlaying);
		Play.Do("tap music");
		Assert.True(backgroundMusic.source.isPlaying);
		Play.Do("tap sound");
		Assert.Contains("sound:[sound off]", Play.Shown());
		Play.Do("tap backSettings");
		Play.Do("tap buttonSettings");
		// Still one click: sound is off now, so the second tap plays no one-shot.
		Assert.Single(click.oneShots);
	}

	[Fact]
	public void TheLevelsShowLocksAboveTheLastPuzzleAndBestTimes()
	{
		Play.PastFirstRun();
		Play.Do("tap buttonLevels");
		string shown = Play.Shown();
		Assert.Equal(8, times(shown, "[locked]"));
		Assert.Equal(1, times(shown, "00 : 00 (grey)"));
		Play.Do("tap backLevels");
		Play.Round("1");
		Play.Win();
		string best = saveTime.getScore("1", "1", "1");
		Play.Do("tap menuCompleted");
		Play.Do("tap buttonLevels");
		shown = Play.Shown();
		Assert.Equal(8, times(shown, "[locked]"));
		// The newline shows that the best time ends its line.
		Assert.Contains(best + "\n", shown);
		Assert.NotEqual("00 : 00", best);
	}

	[Fact]
	public void SixRowsOfLevelsAllShow()
	{
		Play.PastFirstRun();
		levelMenu grid = GameObject.Find("levelMenu").GetComponent<levelMenu>();
		grid.row = 6;
		// Start already ran when the scene was built, so it is sent again to rebuild the grid with
		// 6 rows.
		grid.gameObject.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
		Play.Do("tap buttonLevels");
		Assert.Equal(17, times(Play.Shown(), "[locked]"));
	}

	[Fact]
	public void TheTitleLettersFallFromTheWholeListAndGo()
	{
		Play.Start();
		HashSet<string> fallen = new HashSet<string>();
		// 1000 frames of 0.02 s give 20 s of game time. That is long enough for every letter in
		// the list to fall at least once.
		for (int frame = 0; frame < 1000; frame++)
		{
			Engine.Frame();
			foreach (GameObject go in Engine.Objects)
			{
				if (go.name == "letter(Clone)") fallen.Add(go.GetComponent<TextMesh>().text);
			}
		}
		Assert.Equal(new HashSet<string>(GameObject.Find("generator").GetComponent<generator>().letters), fallen);
		Assert.InRange(Play.Count("letter(Clone)"), 25, 31);
	}
}
