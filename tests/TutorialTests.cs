/*
 * Plays the first-run tutorial frame by frame, watching the shown text for greyed words and the
 * pointer's speed changes. The second test ends the first run in the middle of a pass and checks
 * that the recreated board plays as a normal round.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The first-run tutorial, reached by New Game on a first run.</summary>
public class TutorialTests
{
	/// <summary>
	/// The tutorial board's fixed last row as the view prints it; a real round later must not show
	/// it.
	/// </summary>
	const string fixedBottomRow = "\naa:C   ab:A   ac:T   ad:E   ae:L   af:W   ag:V";

	[Fact]
	public void TheHandFindsEachWordInTurnAndStartsOverUntilTheBackKey()
	{
		Play.Start();
		Play.Do("tap buttonNewGame");
		Play.Do("wait 2");
		Assert.Equal("firstTime", Engine.sceneName);
		Assert.EndsWith(fixedBottomRow, Play.Shown());
		followObj pointer = GameObject.Find("pointer").GetComponent<followObj>();
		List<string> found = new List<string>();
		List<float> speeds = new List<float>();
		bool cleared = false;
		// The loop stops once all three words were found and the grey tags are gone, which is the
		// tutorial starting over; 1500 frames bound it.
		for (int frame = 0; frame < 1500 && !cleared; frame++)
		{
			Engine.Frame();
			string shown = Play.Shown();
			foreach (string word in new[] { "CAT", "DOG", "BEAR" })
			{
				if (shown.Contains(word + " (grey)") && !found.Contains(word)) found.Add(word);
			}
			// A speed is recorded only while the hand and pointer are shown and only when it
			// differs from the last one, so the list holds each change.
			if (shown.Contains("[hand]") && shown.Contains("[pointer]") && (speeds.Count == 0 || speeds[speeds.Count - 1] != pointer.speed)) speeds.Add(pointer.speed);
			if (found.Count == 3 && !shown.Contains("(grey)"))
			{
				cleared = true;
				// Starting over also resets the timer to zero.
				Assert.Equal(0, timer.min);
				Assert.InRange(timer.second, 0, 0.1f);
			}
		}
		Assert.True(cleared);
		Assert.Equal(new[] { "CAT", "DOG", "BEAR" }, found);
		Assert.Equal(new[] { pointer.speedMin, pointer.speedMax }, speeds);
		// A drag by the player during the tutorial must not find LION.
		Play.Do("drag cf fc");
		Assert.DoesNotContain("LION (grey)", Play.Shown());
		Play.Do("key escape");
		Assert.Equal("Menus", Engine.sceneName);
		// The back key ends the first run, saved as "false".
		Assert.Equal("false", PlayerPrefs.GetString("firstTime", "true"));
		Play.Do("tap buttonNewGame");
		Assert.Contains("0 / 3", Play.Shown());
		Play.Do("tap 1");
		Play.Do("wait 2");
		Assert.Equal("gameWorld", Engine.sceneName);
		Assert.DoesNotContain(fixedBottomRow, Play.Shown());
	}

	[Fact]
	public void WhenTheFirstRunEndsDuringAPassPlayGoesOnOnTheRecreatedBoard()
	{
		Play.Start();
		Play.Do("tap buttonNewGame");
		Play.Do("wait 2");
		PlayerPrefs.SetString("firstTime", "false");
		Play.Do("wait 15");
		List<string[]> answers = Play.Answers();
		for (int i = 0; i < answers.Count; i++)
		{
			Assert.Equal(string.Empty, lineAlg.gameStat);
			Play.Do("drag " + answers[i][0] + " " + answers[i][1]);
		}
		// No drag may win before the last answer, and the last one sets the state to "won".
		Assert.Equal("won", lineAlg.gameStat);
	}
}
