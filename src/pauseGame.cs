/*
 * Shows a pause button that swaps between the normal and clicked sprites while pressed and plays a
 * click sound if the sound setting is on. On release it waits 0.1 seconds, then opens the pause
 * menu, clears gameInfo.gamePlay and timer.isTimer, switches the background music to the menu clip
 * if music is on, and hides itself. Every sprite change and the pause itself require
 * gameInfo.gamePlay to be true.
 */
using UnityEngine;
using System.Collections;

public class pauseGame : MonoBehaviour {
	public GameObject pauseMenu;
	public Sprite normal;
	public Sprite clicked;
	
	public AudioClip audioClip;
	public AudioClip menuBgMusic;
	private AudioSource source;
	/// <summary>
	/// This is set only while the press lasts, so hovering the button without pressing changes
	/// nothing.
	/// </summary>
	private bool mouseDown; 

    void Awake() {	
			source = GetComponent<AudioSource>();
	}
	
	// Use this for initialization
	void Start () {
		if (normal != null) {
			gameObject.GetComponent<SpriteRenderer>().sprite = normal;
		}
	}

	void OnMouseDown() {
		mouseDown = true;
		if (clicked != null&&gameInfo.gamePlay) {
			gameObject.GetComponent<SpriteRenderer>().sprite = clicked; 	
				play();
		}	
	}
	
	void OnMouseUp() {
		mouseDown = false;
		if (normal != null&&gameInfo.gamePlay) {
			gameObject.GetComponent<SpriteRenderer>().sprite = normal; 
		}	
	}

	void OnMouseOver() {
		if (clicked != null && gameInfo.gamePlay && mouseDown) {
			gameObject.GetComponent<SpriteRenderer>().sprite = clicked;
		}
	}

	void OnMouseExit() {
		if (normal != null && gameInfo.gamePlay && mouseDown) {
			gameObject.GetComponent<SpriteRenderer>().sprite = normal;
		}
	}
	void play() {
	    if (settings.getSetting("sound")=="on") {
			source.PlayOneShot(audioClip,1);
		}
	}
	IEnumerator OnMouseUpAsButton() {

        yield return StartCoroutine(sleep(0.1f));
		// Skips the pause if the menu is already open or play has already stopped.
		if (!pauseMenu.gameObject.activeSelf&&gameInfo.gamePlay) {
			pauseMenu.gameObject.SetActive(true);
			gameInfo.gamePlay = false;
			timer.isTimer = false;
			
			if (settings.getSetting("music") == "on") {
				backgroundMusic.source.clip = menuBgMusic;
				backgroundMusic.source.Play();
			}
			testAnimation.stopAnimations();
			
		    gameObject.SetActive(false);
		}
	}

    IEnumerator sleep(float time) {
        yield return new WaitForSeconds(time);
    }
}
