using UnityEngine;

/// <summary>
/// Drives the Animator of the "Animation" object. Its state is static, so that an instance made
/// with new (destroy.toMenu) reaches the scene too.
/// </summary>
public class testAnimation : MonoBehaviour {
	private static Animator animator;

	void Awake () {
		animator = GetComponent<Animator> ();
	}

	public static void stopAnimations () {
		animator.enabled = false;
	}

	public static void playAnimations () {
		animator.enabled = true;
	}

	public static void setAnimation (string name, bool value) {
		animator.SetBool (name, value);
	}

	/// <summary>
	/// Called when the "win" animation ends: shows the level-complete menu with the menu music.
	/// </summary>
	public void menu () {
		lineAlg game = FindObjectOfType (typeof(lineAlg)) as lineAlg;
		if (settings.getSetting ("music") == "on") {
			backgroundMusic.source.clip = game.menuBgMusic;
			backgroundMusic.source.Play ();
		}
		game.MenuGameCompleted.SetActive (true);
	}
}
