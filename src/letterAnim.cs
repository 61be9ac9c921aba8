using UnityEngine;

/// <summary>
/// On each board letter: plays its clip once when the "sound" setting is "on".
/// </summary>
public class letterAnim : MonoBehaviour {

	public void playSound () {
		if (settings.getSetting ("sound") == "on") {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
