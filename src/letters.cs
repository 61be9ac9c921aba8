/*
 * Builds one word-search round and answers queries about it. getLetters picks a puzzle row from
 * gameData for the current level and difficulty, passes its answers to lineAlg, and places hint
 * words and a grid of board letters on scene objects named after the cells table. getHelp and
 * animateLetters walk the same grid between two cell names, reading or animating the letters on
 * the way. markline greys a found word's hint and puts a marker on it, and resetMark undoes that.
 * boardLetters and tableSize are filled by getLetters, so it has to run before the other methods.
 */
using UnityEngine;

public class letters : MonoBehaviour {
	private string ansId = string.Empty;
	private string hintId = string.Empty;
	private GameObject letterOnBoard;
	private GameObject letterAns;
	private GameObject letterGameObject;
	private Vector3 letterPos;
	private int randTemp;
	private int rand;
	private int lastGame;
	private GameObject tempGameObject;
	public static string gameId = string.Empty;
	private static string[] ansPosition =	{"a","b","c","d","e","f",
		"g","h","i","j","k","l",
		"m","n","o","p","q","r",
		"s","t","u","v","w","x",
		"y","z"
	};

	/// <summary>
	/// Cell names are looked up as cells[row, column], so "bc" is row 1, column 2. Scene anchors
	/// and the board letters placed on them use these names.
	/// </summary>
	public static string[,] cells = new string[12,12]{  {"aa","ab","ac","ad","ae","af","ag","ah","ai","aj","ak","al"},
														{"ba","bb","bc","bd","be","bf","bg","bh","bi","bj","bk","bl"},
														{"ca","cb","cc","cd","ce","cf","cg","ch","ci","cj","ck","cl"},
														{"da","db","dc","dd","de","df","dg","dh","di","dj","dk","dl"},
														{"ea","eb","ec","ed","ee","ef","eg","eh","ei","ej","ek","el"},
														{"fa","fb","fc","fd","fe","ff","fg","fh","fi","fj","fk","fl"},
														{"ga","gb","gc","gd","ge","gf","gg","gh","gi","gj","gk","gl"},
														{"ha","hb","hc","hd","he","hf","hg","hh","hi","hj","hk","hl"},
														{"ia","ib","ic","id","ie","if","ig","ih","ii","ij","ik","il"},
														{"ja","jb","jc","jd","je","jf","jg","jh","ji","jj","jk","jl"},
														{"ka","kb","kc","kd","ke","kf","kg","kh","ki","kj","kk","kl"},
														{"la","lb","lc","ld","le","lf","lg","lh","li","lj","lk","ll"} };
	/// <summary>
	/// Sized one larger than the table on each side. Rows come from the puzzle string, and row r,
	/// column c holds the c-th character of the r-th space-separated word.
	/// </summary>
	char[,] boardLetters;
	int tableSize;
	int fontSize;
	int tempFontSize;

	Color textColor;

	public void getLetters(int sizeFont,int sizeTable){
		GameObject boardParent = GameObject.Find ("boardParent");
		string category = gameInfo.currentLevel.ToString ();
		if (category == string.Empty) {
			gameGod.gameCategory = PlayerPrefs.GetString( "level" + gameGod.gameDifficalty,"1");
			category = gameGod.gameCategory;
		}
		string difficalty = gameGod.gameDifficalty;
		if (difficalty == string.Empty) {
			gameGod.gameDifficalty = settings.getSetting ("difficalty");
			difficalty = gameGod.gameDifficalty;
		}
		if (PlayerPrefs.GetString ("firstTime", "true") == "true") {
			category = "1";
			difficalty = "1";
		}
		fontSize = sizeFont;
		tableSize = sizeTable;
		boardLetters = new char[tableSize+1,tableSize+1];
		//board letters (prefab)
		letterOnBoard = GameObject.Find ("letterBoard");
		//answer letters (prefab)
		letterAns = GameObject.Find ("letterAns");
		//temp answer don't delete
		letterGameObject = Instantiate (letterAns) as GameObject;
		string boardData = string.Empty;
	
		randTemp = 1;
		int size = 0;
		// First pass counts the puzzle rows that match both category and difficulty, so rand can
		// be a 1-based position among them.
		int length = gameData.game.GetLength (0);
		for (int i =0; i<length; i++) {
			if (gameData.game [i, 1] == category && gameData.game [i, 2] == difficalty) {
				size ++;
			}
		}
		//random
		rand = UnityEngine.Random.Range (1, size+1);
		// The previous pick is stored under the category text joined to the difficulty text, for
		// example "3" and "1" give the key "31". levelMenu reads the same key.
		lastGame = PlayerPrefs.GetInt (category+difficalty,1);
		bool tempEnd = true;
		int counter = 0;
		// Draws until the pick differs from the previous one and saves it as the new previous
		// pick. After 25 tries the loop is allowed to end on that pass.
		while (tempEnd) {
			if (counter > 25) {
				if (lastGame < size && lastGame >= 0) {
					rand = lastGame + 1;
					tempEnd = false;
				} else if (lastGame > 0) {
					rand = lastGame - 1;
					tempEnd = false;
				}
			} 
			rand = UnityEngine.Random.Range (1, size + 1);
			if (rand != lastGame) {
				PlayerPrefs.SetInt (category+difficalty, rand);
				tempEnd = false;
			}
			counter++;
		}
		// On the first run the first matching puzzle is always used, but the saved pick from the
		// loop above is not changed.
		if (PlayerPrefs.GetString ("firstTime", "true") == "true") {
			rand = 1;
		}
		// Second pass counts the matching rows again and keeps the rand-th one. For rand = 2, the
		// second matching row supplies the board, answer id, hint id and game id.
		for (int i =0; i<length; i++) {
			if (gameData.game [i, 1] == category && gameData.game [i, 2] == difficalty) {
				if (randTemp == rand) {
					//boardData holds the board letters
					boardData = 	gameData.game [i, 3];
					ansId = gameData.game [i, 4];
					hintId = gameData.game [i, 6];
					gameId = gameData.game [i, 0];
				}
				randTemp ++;
			}
		}
		// Board rows are space-separated words, one word per grid row.
		string[] rows = boardData.Split (' ');
		string answerData = string.Empty;

		length = gameData.gameAnswer.GetLength (0);
		//getting the answer the paired with (Id)
		for (int i =0; i<length; i++) {
			// If an id appears more than once, the last matching row wins. The same holds for the
			// hint lookup below.
			if (gameData.gameAnswer [i, 0] == ansId) {
				answerData = gameData.gameAnswer [i, 1];
			}
		}
		// Answers are space-separated, and lineAlg gets the whole array.
		string[] answers = answerData.Split (' ');
		//send the data to linealg
		lineAlg.setAnswer (answers);

		// setting hints
		string hintData = string.Empty;
		length = gameData.hint.GetLength (0);
		for (int i =0; i<length; i++) {
			if (gameData.hint [i, 0] == hintId) {
				hintData = gameData.hint [i, 1];
			}
		}
		// Hint texts are separated by '*'. n = hintT.Length / 3 slots are filled on each of three
		// passes.
		string[] hintT = hintData.Split ('*');
		Vector3 tempPos = Vector3.zero;
		int count = 0;
		int mul = 0;
		int round = 0;
		bool stop = false;
		// mul names the slot object to fill. On the second pass round becomes 4 - mul, which moves
		// mul to 4, and the third pass adds the same round again, which gives 8. With n = 4 the
		// slots are "0"–"3", "4"–"7" and "8"–"11", while count keeps rising through hintT.
		for (int i = 0; i< 3; i++){
			if (i == 1) {
				round = 4 - mul;	
			}
			mul += round;
			for (int h = 0; h< hintT.Length/3; h++){
				tempGameObject = GameObject.Find (mul.ToString()); 
				// A missing slot is skipped, but count and mul still advance, so later hints keep
				// their places.
				if (tempGameObject != null) {
					letterGameObject = Instantiate (letterAns) as GameObject;
					letterGameObject.GetComponent<TextMesh>().text = hintT [count];
					letterGameObject.GetComponent<TextMesh>().fontSize = 45;
					tempPos = tempGameObject.transform.position;
					tempPos.z = 5;
					letterGameObject.transform.position = tempPos;
					// Named by count's letter, "a" for the first hint and so on. markline and
					// resetMark find hints by these names.
					letterGameObject.name = ansPosition [count] + "hint";
					// On the third pass an "End" token after a hint puts the next entry into
					// object "12" and ends both loops.
					if (i == 2 && hintT [count+1] == "End"){
						tempGameObject = GameObject.Find ("12"); 
						if (tempGameObject != null) {
							tempGameObject.GetComponent<TextMesh>().text = hintT [count+2];
						}
						stop = true;
						break;
					}
				}
				count ++;
				mul ++;
			}
			if (stop) {
				break;
			}
		}
		//setting the answer as 2d array
		int ali = 0;
		char[] answer;
		foreach (string element in rows) {
			answer = element.ToCharArray ();
			for (int i2= 0; i2 < answer.Length; i2++) {
				boardLetters [ali,i2] = answer [i2];
			}
			ali ++;
		}
		//drawing the board letters
		for (int i = 0; i < tableSize; i++) {
			for (int i1 = 0; i1 < tableSize; i1++) {
				tempGameObject = GameObject.Find (cells [i, i1]); 
				if (tempGameObject.gameObject != null) {
					letterGameObject = Instantiate (letterOnBoard) as GameObject;
					letterGameObject.transform.GetChild (0).GetComponent<TextMesh> ().text = boardLetters [i, i1].ToString();
					letterGameObject.transform.GetChild (0).GetComponent<TextMesh> ().fontSize = fontSize;
					letterPos = tempGameObject.transform.position;
					letterPos.z --;
					letterGameObject.transform.position = letterPos;
					letterGameObject.name = cells [i, i1]+"_Letter";
					letterGameObject.transform.SetParent (boardParent.transform);
				}
			}
		}
	}
	//get split array to check if it is a possible answer
	public string getHelp(string start,string end){
		// Both ends are looked up only inside the current table. If either is missing, the
		// coordinates stay at -1 and an empty string comes back.
		string ans = string.Empty;
		int x = -1;
		int y = -1;
		int x1 = -1;
		int y1 = -1;
		int xcal = 0;
		int ycal = 0;
		int mul = 0;
		for (int i =0; i< tableSize; i++) {
			for (int i1=0; i1< tableSize; i1++) {
				if (cells[i1, i] == start) {
					x =i;
					y= i1;
				}
				//target
				if (cells[i1, i] == end) {
					x1 =i;
					y1= i1;
				}
			}
		}

		//equation to find number of tiles to use
		xcal = x - x1;
		ycal = y - y1;
		// The step count is the larger axis distance, and each step moves one cell on every axis
		// that has not reached the end yet. From "bb" (x=1, y=1) to "dd" (x=3, y=3), mul is 2 and
		// the letters at [1,1], [2,2] and [3,3] are read.
		mul = Mathf.Max (Mathf.Abs (xcal), Mathf.Abs(ycal));
		if (x > -1 && y > -1 && x1 > -1 && y1 > -1) {
			for (int z=0; z<=mul; z++) {
				ans += boardLetters [y, x];
				if (x < x1) {
					x ++;
				} else if (x > x1) {
					x --;
				}
				if (y < y1) {
					y ++;
				} else if (y > y1) {
					y --;
				}
			}
		}

		return ans;
	}
	public string animateLetters(string start,string end){
		// Follows the same cell walk as getHelp. Instead of reading letters, it sets "animate" on
		// each letter's Animator and plays a sound only on the first letter.
		string ans = string.Empty;
		int x = -1;
		int y = -1;
		int x1 = -1;
		int y1 = -1;
		int xcal = 0;
		int ycal = 0;
		int mul = 0;
		for (int i =0; i< tableSize; i++) {
			for (int i1=0; i1< tableSize; i1++) {
				if (cells[i1, i] == start) {
					x =i;
					y= i1;
				}
				//target
				if (cells[i1, i] == end) {
					x1 =i;
					y1= i1;
				}
			}
		}

		//equation to find number of tiles to use
		xcal = x - x1;
		ycal = y - y1;
		mul = Mathf.Max (Mathf.Abs (xcal), Mathf.Abs(ycal));
		if (x > -1 && y > -1 && x1 > -1 && y1 > -1) {
			for (int z=0; z<=mul; z++) {
				GameObject go = GameObject.Find(cells [y, x]+"_Letter");
				go.GetComponent<Animator>().SetBool("animate",true);
				if (z==0){
					go.GetComponent<letterAnim>().playSound();
				}
				if (x < x1) {
					x ++;
				} else if (x > x1) {
					x --;
				}
				if (y < y1) {
					y ++;
				} else if (y > y1) {
					y --;
				}
			}
		}

		return ans;
	}

	/// <summary>
	/// x is the hint's position: 0 gives "ahint" and "amarker".
	/// </summary>
	public void markline(int x){
		GameObject hintText = GameObject.Find (ansPosition[x] + "hint"); 
		if (hintText.gameObject != null) {
			GameObject markTemplate =GameObject.Find ("mark"); 
			GameObject marker = Instantiate (markTemplate) as GameObject;
			marker.name = ansPosition[x] + "marker";
			Vector3 scaleTemp = marker.transform.localScale;
			// Marker width scales with the hint's length. A 7-character hint gives 7 / 21 ≈ 0.33.
			scaleTemp.x = hintText.GetComponent<TextMesh>().text.Length/21.0f;
			marker.transform.localScale = scaleTemp;
			marker.transform.position = hintText.transform.position;
			// Colour and font size are saved here before greying, so resetMark can restore them.
			// Each call overwrites them with the last marked hint's values.
			textColor = hintText.GetComponent<TextMesh>().color;
			tempFontSize = hintText.GetComponent<TextMesh>().fontSize;
			hintText.GetComponent<TextMesh>().color = Color.grey;
		}
	}
	/// <summary>
	/// Walks the first numOfWords hint letters, restores the saved look and destroys any markers.
	/// Hints or markers that do not exist are skipped.
	/// </summary>
	public void resetMark(){
		for (int i = 0; i < gameGod.numOfWords; i++) {
			GameObject m = GameObject.Find (ansPosition[i] + "hint");
			if (m != null) {
				m.GetComponent<TextMesh>().color = textColor;
				m.GetComponent<TextMesh>().fontSize = tempFontSize;
			}
			m = GameObject.Find (ansPosition[i] + "marker");
			if (m != null) {
				Destroy (m);
			}
		}
	}
}
