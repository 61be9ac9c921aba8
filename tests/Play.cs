// Test helper: starts the game as a new player would, through example/'s host, with its own progress file.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static Dictionary<FieldInfo, object> startValues;

	/// <summary>A new start: a new progress file, the game's static state as a new process has it, "Menus" loaded.</summary>
	public static void Start()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Restart();
	}

	/// <summary>Starts the game again, keeping the progress file.</summary>
	public static void Restart()
	{
		if (startValues == null)
		{
			startValues = new Dictionary<FieldInfo, object>();
			foreach (FieldInfo f in statics()) startValues[f] = f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> start in startValues) start.Key.SetValue(null, start.Value);
		PlayerPrefs.path = PlayerPrefs.path;
		Host.Start();
	}

	static IEnumerable<FieldInfo> statics()
	{
		foreach (System.Type type in typeof(lineAlg).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsLiteral && !f.IsInitOnly) yield return f;
			}
		}
	}

	/// <summary>Types a command, as into the start.</summary>
	public static void Do(string command)
	{
		Assert.Null(Host.Command(command));
		Assert.Equal(0, Engine.errors);
	}

	public static string Shown() { return Host.View(); }

	/// <summary>Ends the first run the way a player can: the back key on the main menu.</summary>
	public static void PastFirstRun()
	{
		Start();
		Do("key escape");
	}

	/// <summary>From the main menu after the first run: New Game, the category, the loading screen.</summary>
	public static void Round(string category)
	{
		Do("tap buttonNewGame");
		Do("tap " + category);
		Do("wait 3");
		Assert.Equal("gameWorld", Engine.sceneName);
	}

	/// <summary>The answers of the puzzle on the board, each its start and end cell.</summary>
	public static List<string[]> Answers()
	{
		for (int i = 0; i < gameData.gameAnswer.GetLength(0); i++)
		{
			if (gameData.gameAnswer[i, 0] == letters.gameId)
			{
				List<string[]> answers = new List<string[]>();
				foreach (string answer in gameData.gameAnswer[i, 1].Split(' ')) answers.Add(new[] { answer.Substring(0, 2), answer.Substring(2) });
				return answers;
			}
		}
		return null;
	}

	/// <summary>Drags over every word of the round and waits for the win animation to end.</summary>
	public static void Win()
	{
		foreach (string[] answer in Answers()) Do("drag " + answer[0] + " " + answer[1]);
		Do("wait 2");
	}

	public static int Count(string nameEnd)
	{
		int count = 0;
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name.EndsWith(nameEnd) && go.activeInHierarchy) count++;
		}
		return count;
	}
}
