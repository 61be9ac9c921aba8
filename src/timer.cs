using UnityEngine;

/// <summary>
/// Adds up game time while isTimer is set and shows it on its TextMesh as "MM : SS".
/// </summary>
public class timer : MonoBehaviour {
	public static float min;
	public static float second;
	public static bool isTimer;

	// Sent as a message when a round starts or the pause ends.
	void startTimer () {
		isTimer = true;
	}

	public static void resetTimer () {
		min = 0;
		second = 0;
	}

	void Update () {
		if (isTimer) {
			second += Time.deltaTime;
			// 60 seconds carry into a minute.
			if (second >= 60) {
				second -= 60;
				min++;
			}
		}
		GetComponent<TextMesh> ().text = format (totalSeconds ());
	}

	/// <summary>
	/// The whole seconds counted so far, minutes included.
	/// </summary>
	public static int totalSeconds () {
		return (int)min * 60 + (int)second;
	}

	/// <summary>
	/// 75 seconds read "01 : 15".
	/// </summary>
	public static string format (int seconds) {
		return (seconds / 60).ToString ("00") + " : " + (seconds % 60).ToString ("00");
	}
}
