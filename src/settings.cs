using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs under their names. Unsaved, "difficalty" reads "1" and the others
/// ("music", "sound") read "on".
/// </summary>
public class settings {

	public static string getSetting (string name) {
		return PlayerPrefs.GetString (name, name == "difficalty" ? "1" : "on");
	}

	public static void setSetting (string name, string value) {
		PlayerPrefs.SetString (name, value);
	}
}
