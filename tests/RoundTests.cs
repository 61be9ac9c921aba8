/*
 * Tests that play rounds in gameWorld through Play's helpers, which reset static state, start the
 * host and reach the main menu past the first run. Most steps go through Play.Do, which asserts
 * that each command returns null and that the engine logged no errors. The two private helpers
 * drive Engine.pointer frame by frame instead, so a test can read the help text while a drag is
 * still held. Answers come from gameData.gameAnswer for the current letters.gameId, so drags use
 * the puzzle's real start and end cells.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>A round in gameWorld, reached through the menus after the first run.</summary>
public class RoundTests
{
	static Vector3 at(string name) { return GameObject.Find(name).transform.position; }

	static Vector3 onScreen(string name)
	{
		// Viewport coordinates run from 0 to 1, so scaling by the screen size gives pixels, with z
		// dropped: viewport (0.5, 0.25) on an 800 by 600 screen gives (400, 150, 0).
		Vector3 v = Camera.main.WorldToViewportPoint(at(name));
		return new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
	}

	/// <summary>Presses on one cell, moves onto the other and holds there; the help text then, after the release.</summary>
	static string dragShowing(string from, string to)
	{
		// One frame with the pointer held on the start cell, so the press is seen there before the
		// pointer moves.
		Engine.pointer = onScreen(from);
		Engine.pointerHeld = true;
		Engine.Frame();
		Engine.pointer = onScreen(to);
		// The pointer is still held, so the help text read next is the word under the drag, not
		// the state after the release.
		Host.Run(0.1f);
		string help = GameObject.Find("helpText").GetComponent<TextMesh>().text;
		Engine.pointerHeld = false;
		// A full second after the release lets the word check finish before the caller inspects
		// the board.
		Host.Run(1);
		return help;
	}

	static string cellAt(Vector3 position)
	{
		foreach (GameObject go in Engine.Objects)
		{
			// Vector2.Distance compares only x and y, and the 0.01 tolerance allows for float
			// error in cell positions; null comes back if no cell is there.
			if (go.GetComponent<cellTrigger>() != null && Vector2.Distance(go.transform.position, position) < 0.01f) return go.name;
		}
		return null;
	}

	[Fact]
	public void ARoundIsWonByDraggingOverEveryWord()
	{
		Play.PastFirstRun();
		Play.Round("1");
		Assert.Contains("Animals", Play.Shown());
		List<string[]> answers = Play.Answers();
		Play.Do("drag " + answers[0][0] + " " + answers[0][1]);
		string shown = Play.Shown();
		Assert.Contains("CAT (grey)", shown);
		// The trailing spaces match DOG listed without the grey tag, so only the dragged word
		// counts as found.
		Assert.Contains("DOG   ", shown);
		Assert.Equal(1, Play.Count("marker"));
		Assert.True(GameObject.Find(answers[0][0] + "_Letter").GetComponent<AudioSource>().isPlaying);
		Assert.True(timer.isTimer);
		Play.Win();
		Assert.False(timer.isTimer);
		Assert.Contains("Level Complete", Play.Shown());
		Assert.Equal(1, PlayerPrefs.GetInt("level1", 0));
		// Winning also stores a best time for the round, so it no longer reads as the empty "00 :
		// 00".
		Assert.NotEqual("00 : 00", saveTime.getScore("1", "1", "1"));
		Play.Do("tap menuCompleted");
		Assert.Equal("Menus", Engine.sceneName);
	}

	[Fact]
	public void EachDifficultyHasItsBoardSizeAndWordCount()
	{
		Play.PastFirstRun();
		// Each tuple is a difficulty, the board's side and its word count, e.g. "3" gives 11 by
		// 11, so 121 letters and 12 words; Restart makes the new game read the saved setting from
		// the kept progress file.
		foreach (var (difficulty, size, words) in new[] { ("2", 9, 9), ("3", 11, 12), ("1", 7, 8) })
		{
			settings.setSetting("difficalty", difficulty);
			Play.Restart();
			Play.Round("3");
			Assert.Equal(size * size, Play.Count("_Letter"));
			Assert.Equal(words, Play.Count("hint"));
			Assert.Equal(words, Play.Answers().Count);
			Assert.Contains("Colours", Play.Shown());
		}
	}

	[Fact]
	public void ASlantedDragSnapsToItsDirection()
	{
		Play.PastFirstRun();
		Play.Round("1");
		string[] bear = Play.Answers()[2];
		Vector3 start = at(bear[0]), end = at(bear[1]);
		// Three cells up one axis and two along the other: it snaps to the diagonal of three steps.
		Vector3 off = new Vector3(end.x, start.y + (end.y - start.y) * 2 / 3, end.z);
		Assert.Equal("BEAR", dragShowing(bear[0], cellAt(off)));
		Assert.Contains("BEAR (grey)", Play.Shown());
		// The help text is cleared once the drag is released.
		Assert.Equal(string.Empty, GameObject.Find("helpText").GetComponent<TextMesh>().text);
		// The -1 start value makes the check below fail if no line is found; only lineM objects
		// with x above -100 are taken, the last one winning.
		float angle = -1;
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name.StartsWith("lineM") && go.transform.position.x > -100) angle = go.transform.rotation.eulerAngles.z;
		}
		// Passes only for angles that are 45 modulo 90, e.g. 135 gives 45 - 45 = 0; the -1 start
		// gives -46.
		Assert.Equal(0, angle % 90 - 45);
	}

	[Fact]
	public void ARepeatedOrWrongWordCountsNothing()
	{
		Play.PastFirstRun();
		Play.Round("2");
		List<string[]> answers = Play.Answers();
		for (int i = 0; i < answers.Count - 1; i++) Play.Do("drag " + answers[i][0] + " " + answers[i][1]);
		Play.Do("drag " + answers[0][0] + " " + answers[0][1]);
		// The start of the second word with the end of the third is not a word on the board.
		Play.Do("drag " + answers[1][0] + " " + answers[2][1]);
		Play.Do("wait 3");
		Assert.Equal(answers.Count - 1, Play.Count("marker"));
		Assert.DoesNotContain("Level Complete", Play.Shown());
		Assert.True(timer.isTimer);
		string[] last = answers[answers.Count - 1];
		Play.Do("drag " + last[0] + " " + last[1]);
		Play.Do("wait 2");
		Assert.Contains("Level Complete", Play.Shown());
	}

	[Fact]
	public void ThePauseStopsTheTimerUntilTheBackKey()
	{
		Play.PastFirstRun();
		Play.Round("1");
		// The source is taken before the tap because the pause removes pauseIcon, as the Find
		// below shows.
		AudioSource click = GameObject.Find("pauseIcon").GetComponent<AudioSource>();
		Play.Do("tap pauseIcon");
		Assert.Contains("Paused", Play.Shown());
		Assert.Null(GameObject.Find("pauseIcon"));
		Assert.Single(click.oneShots);
		Assert.Equal("menu music", backgroundMusic.source.clip.name);
		Assert.False(GameObject.Find("Animation").GetComponent<Animator>().enabled);
		// The timer's seconds must not move during the two seconds of pause, and must grow again
		// after the back key.
		float second = timer.second;
		Play.Do("wait 2");
		Assert.Equal(second, timer.second);
		Play.Do("key escape");
		Assert.DoesNotContain("Paused", Play.Shown());
		Assert.Equal("play music", backgroundMusic.source.clip.name);
		Assert.True(timer.second > second);
		Play.Do("tap pauseIcon");
		Play.Do("tap menuPaused");
		Assert.Equal("Menus", Engine.sceneName);
	}
}
