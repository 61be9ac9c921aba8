using UnityEngine;

/// <summary>
/// Best times in seconds, kept in PlayerPrefs for each category, difficulty and level. A level is
/// the puzzle number that letters saved under category and difficulty.
/// </summary>
public class saveTime {

	static string key (string category, string difficulty, string level) {
		return "time" + category + "_" + difficulty + "_" + level;
	}

	static string levelPlayed () {
		return PlayerPrefs.GetInt (gameGod.gameCategory + gameGod.gameDifficalty, 1).ToString ();
	}

	/// <summary>
	/// "00 : 00" when no time is saved.
	/// </summary>
	public static string getScore (string category, string difficulty, string level) {
		return timer.format (PlayerPrefs.GetInt (key (category, difficulty, level), 0));
	}

	public static string getHighScore () {
		return getScore (gameGod.gameCategory, gameGod.gameDifficalty, levelPlayed ());
	}

	/// <summary>
	/// Saves the timer's time for the level being played, keeping the better (lower) one.
	/// </summary>
	public static void saveScore () {
		string levelKey = key (gameGod.gameCategory, gameGod.gameDifficalty, levelPlayed ());
		int time = timer.totalSeconds ();
		int best = PlayerPrefs.GetInt (levelKey, 0);
		if (best == 0 || time < best) {
			PlayerPrefs.SetInt (levelKey, time);
		}
	}
}
