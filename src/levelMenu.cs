/*
 * Shows a level grid once the camera reaches startPosition. createLevel places a background,
 * number, lock and time text for each level by viewport fractions, and tags each background
 * "level" with its number as its name. rearrange then shows or hides locks and saved times from
 * PlayerPrefs. Other code sets the static arrange flag to have Update run rearrange again.
 */
using UnityEngine;
using System.Collections;

public class levelMenu : MonoBehaviour {
	public GameObject levelBG;
	public GameObject levelNum;
	public GameObject lockedGo;
	public Transform startPosition;
	public float row;
	public float column;
	private float rowPos;
	private float columnPos;
	private float gapRow = 0.1f;
	private float gapCol;
	private Vector3 tempPos;
	private int levelCompleted;
	GameObject tempLevelBG;
	GameObject tempLevelLock;
	GameObject tempLevelTime;
	GameObject tempLevelNum;
	GameObject tempEmptyGameObject;
	private bool created;

	public static bool arrange = true;
	// Use this for initialization
	void Start () {
		// Row and column steps are viewport fractions. For example, row = 3 gives 0.25, so rows
		// start at 0.75, and column = 4 with gapCol left at 0 gives 0.2.
		rowPos = 1f/(row + 1f); 
		columnPos = (1f-gapCol)/(column + 1f); 
	}
	void Update () {
		// The grid is built once, only when the camera is exactly at startPosition.
		if (startPosition.position == Camera.main.transform.position  && !created) {
			createLevel ();
		}

		if (arrange && created) {
			rearrange ();
		}
	}
	private void createLevel (){
		print (gameGod.gameCategory);
		int num = 1;
		int multi = 1;
		// Rows are laid out from the top down. The first row shifts up by half of gapRow and later
		// rows shift down by half of it; the shift stays in tR, so the second row takes back the
		// first row's shift as well.
		for (float tR = rowPos*row; tR > 0; tR-= rowPos) {
			if (multi == 1) {
				tR += gapRow/2.0f;
			} else if (multi == 2) {
				tR -= gapRow;
			}
			// Columns run from one step in and stop before the right viewport edge.
			for (float tC = columnPos; tC < 1; tC+= columnPos) {
				tempPos = Camera.main.ViewportToWorldPoint (new Vector3(tC,tR,8f));
				tempLevelBG = Instantiate (levelBG) as GameObject;
				tempLevelBG.transform.position = tempPos;
				tempLevelBG.tag = "level";
				tempLevelBG.name = num.ToString();
				// The time text sits 2.1 units below the background. The offset is undone before
				// the number is placed, and the text stays hidden until rearrange shows it.
				tempPos.y -= 2.1f;
				tempLevelTime = Instantiate (levelNum) as GameObject;
				tempLevelTime.name = "time"+num;
				tempLevelTime.transform.position = tempPos;
				tempLevelTime.GetComponent<TextMesh>().fontSize =70;
				tempLevelTime.GetComponent<TextMesh>().text = saveTime.getHighScore();
				tempLevelTime.GetComponent<MeshRenderer>().enabled = false;
				tempPos.y += 2.1f;
				tempPos.z -= 0.6f;
				tempLevelNum = Instantiate (levelNum) as GameObject;
				tempLevelNum.name = "0text"+num;
				tempLevelNum.transform.position = tempPos;
				//text n === text of number 
				tempLevelNum.GetComponent<TextMesh>().text = num.ToString();
				tempLevelNum.transform.parent = tempLevelBG.transform;

				tempPos.z -= 0.6f;
				tempLevelLock = Instantiate (lockedGo) as GameObject;
				tempLevelLock.name = "1locked"+num;
				tempLevelLock.transform.position = tempPos;
				tempLevelLock.transform.parent = tempLevelBG.transform;
				// Child index 1 of each background is the one rearrange switches on as the lock.
				// Here it starts hidden.
				tempLevelBG.transform.GetChild (1).gameObject.SetActive (false);
				num ++;
			}
			multi++;
		}

		created = true;
		rearrange ();
	}

	public void rearrange (){
		// This uses the same key that letters writes its last puzzle pick to. Levels numbered
		// above it show as locked.
		levelCompleted = PlayerPrefs.GetInt(gameGod.gameCategory+gameGod.gameDifficalty,1);

		GameObject[] levels = GameObject.FindGameObjectsWithTag ("level");

		// Each level number is matched to its background by name, so the order
		// FindGameObjectsWithTag returns does not matter.
		for (int i = 1; i <= levels.Length; i++) {
			for (int k = 0; k<levels.Length; k++){
				if (levels[k].name == i.ToString()) {
					if (i>  levelCompleted) {
						levels [k].transform.GetChild (1).gameObject.SetActive (true);
						GameObject tempLevelTime = GameObject.Find ("time"+i);
						if (tempLevelTime != null) {
							tempLevelTime.GetComponent<MeshRenderer>().enabled =false;
						}
					} else {
						levels [k].transform.GetChild (1).gameObject.SetActive (false);
						GameObject tempLevelTime = GameObject.Find ("time"+i);
						if (tempLevelTime != null) {
							tempLevelTime.GetComponent<MeshRenderer>().enabled = true;
							string tempTime = saveTime.getScore(gameGod.gameCategory,gameGod.gameDifficalty,i.ToString());
							// "00 : 00" shows in grey, and any other saved time shows in yellow.
							if (tempTime == "00 : 00") {
								tempLevelTime.GetComponent<TextMesh>().color = Color.gray;
							} else {
								tempLevelTime.GetComponent<TextMesh>().color = Color.yellow;
							}
							tempLevelTime.GetComponent<TextMesh>().text = tempTime;
						}
					}
				}
			}
		}
		// Clearing the flag makes this run once per request from Update.
		arrange = false;
	}
	IEnumerator wait (){
		yield return StartCoroutine (sleep (0.5f));
	}
	IEnumerator sleep(float time) {
		yield return new WaitForSeconds(time);
	}
}
