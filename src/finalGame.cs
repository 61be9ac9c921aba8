/*
 * Tints the sprite with finalColor at start when gameInfo.finalGame is true, otherwise with
 * normalColor.
 */
using UnityEngine;

public class finalGame : MonoBehaviour {
	public Color normalColor;
	public Color finalColor;

	// Use this for initialization
	void Start () {
		if (gameInfo.finalGame == true) {
			GetComponent<SpriteRenderer>().color = finalColor;
		} else {
			GetComponent<SpriteRenderer>().color = normalColor;
		}
	}
}
