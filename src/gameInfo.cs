using UnityEngine;

/// <summary>
/// Static state shared across scenes; none of it is persisted except through PlayerPrefs.
/// </summary>
public class gameInfo{
	public static bool swip;
	public static bool swipMoving;
	public static bool bigIconLocked = true;
	public static string[] titleId;
	public static bool toCategoryMenu;
	public static bool toSettingMenu;
	public static bool fromSettingTuto;
	public static bool finalGame;
	public static bool mainMenu = true;
	public static int currentLevel = 1;
	public static int numberLevel = 36;
	public static bool gamePlay = true;
	public static float menuContainXOffset;
	public static string gameComponent = string.Empty;

	private static string _LevelCompleted = "level";

	public static void restartGame (){
		// Restart uses the saved quick category, defaulting to "1", and zeroes the timer before
		// reloading the scene.
		gameGod.gameCategory = PlayerPrefs.GetString ("quickCatagory", "1");
		timer.min = 0;
		timer.second = 0; 
		Application.LoadLevel ("gameWorld");
	}

	/// <summary>
	/// Missing keys read as 0, meaning not completed.
	/// </summary>
	public static int getLevelCompleted(string level){
		return PlayerPrefs.GetInt (_LevelCompleted+level, 0);
	}

	public static void setLevelCompleted(){
		// Only writes the first completion, so the flag is never rewritten.
		if (getLevelCompleted (currentLevel.ToString()) == 0) {
			PlayerPrefs.SetInt (_LevelCompleted + currentLevel, 1);
			unlockFinal ();
		}
	}

	/// <summary>
	/// Once every level of titleId but the last (the final stage) is completed, the next visit to the
	/// menus runs the final stage's one-time unlock sequence.
	/// </summary>
	static void unlockFinal (){
		for (int i = 0; i < titleId.Length - 1; i++) {
			if (getLevelCompleted (titleId [i]) == 0) {
				return;
			}
		}
		if (PlayerPrefs.GetInt ("finalLevel", 0) == 0) {
			PlayerPrefs.SetInt ("finalLevel", 1);
		}
	}
}
