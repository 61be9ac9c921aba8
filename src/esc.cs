/*
 * Handles the Escape key and keeps the screen awake. In menu scenes, which have no pauseMenu,
 * Escape quits from the first menu position. From the second menu position or the settings
 * position it resets the listed buttons and slides back to the first. During play it opens the
 * pause menu, switches to menu music, stops the timer and animations, and startGame undoes this.
 * On first launch it clears the firstTime preference and loads the Menus scene.
 */
using UnityEngine;

public class esc : MonoBehaviour {
	public Transform[] menuPositions;
	public Transform settingPos;
	public GameObject pauseMenu;
	public GameObject pauseIcon;
	public GameObject timerGo;
	public static bool escButton;
	public AudioClip menuBgMusic;
	public AudioClip playBgMusic;
	public AudioSource audioSource;
	public GameObject[] resetButton;

	// Use this for initialization
	void Start () {
		Button.backPosition = -1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (pauseMenu == null && Button.isLoading == false && PlayerPrefs.GetString("firstTime", "true") != "true") {
				// Acts only when the camera sits on one of these three positions, so pressing
				// Escape between positions does nothing.
				if (menuPositions[0].position == Camera.main.transform.position || menuPositions[1].position == Camera.main.transform.position || settingPos.position == Camera.main.transform.position){
					
					if (menuPositions[0].position == Camera.main.transform.position) {
						Application.Quit();
					} else if (menuPositions[1].position == Camera.main.transform.position) {
						gameInfo.swip = false;
						for (int i = 0; i < resetButton.Length; i++) {
							resetButton[i].GetComponent<resetPosition>().reset();
						}
						GameObject tempGO = GameObject.Find("menu2");
						if (tempGO != null) {
							tempGO.GetComponent<CategoryOrganizer>().invisible();
							tempGO.GetComponent<CategoryOrganizer>().menu1.SetActive(true);
						}
						slideMenu.setSlider(menuPositions[0].position);
					} else if (settingPos.position == Camera.main.transform.position) {
						for (int i = 0; i < resetButton.Length; i++) {
							resetButton[i].GetComponent<resetPosition>().reset();
						}
						slideMenu.setSlider(menuPositions[0].position);
					}
				}
			} else {
				print(lineAlg.isPlaying);
				// Escape does nothing here while lineAlg.isPlaying is true, and the pause menu
				// opens only during active gameplay.
				if (pauseMenu != null && lineAlg.isPlaying == false) {
					if (pauseMenu.gameObject.activeSelf == false && gameInfo.gamePlay == true) {
						if (settings.getSetting("music") == "on"){
							backgroundMusic.source.clip = menuBgMusic;
							backgroundMusic.source.Play();
						}
						pauseMenu.gameObject.SetActive(true);
						gameInfo.gamePlay = false;
						timer.isTimer = false;
						testAnimation.stopAnimations();
						pauseIcon.SetActive(false);
					} else {
						startGame();
					}
				} else if (PlayerPrefs.GetString("firstTime", "true") == "true") {
					PlayerPrefs.SetString("firstTime", "false");
					if (settings.getSetting("music") == "on"){
						backgroundMusic.source.clip = menuBgMusic;
						backgroundMusic.source.Play();
					}
					gameInfo.mainMenu = false;
					Application.LoadLevel("Menus");
				}
			}
		}
	}

	/// <summary>
	/// Acts only when the pause menu is open, so a second call changes nothing; the timer restart
	/// is skipped silently if timerGo has no startTimer receiver.
	/// </summary>
	public void startGame() {
		if (pauseMenu.gameObject.activeSelf == true) {
			pauseMenu.gameObject.SetActive(false);
			if (settings.getSetting("music") == "on"){
				backgroundMusic.source.clip = playBgMusic;
				backgroundMusic.source.Play();
			}
			gameInfo.gamePlay = true;
			testAnimation.playAnimations();
			pauseIcon.SetActive(true);
			timerGo.SendMessage("startTimer", SendMessageOptions.DontRequireReceiver);
		}
	}
}
