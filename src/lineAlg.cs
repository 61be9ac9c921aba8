/*
 * Runs one round of a letter-grid puzzle. It builds the grid, lets the player drag a line between
 * letter cells, and checks the stroke's start and end cell names against the answer list. Start
 * calls createGame, and while the "firstTime" preference reads "true" it replays the tutorial
 * coroutine and resets with reCreateGame. In Update a press spawns a line and two end caps at the
 * touched cell. Dragging calls drawSprite to snap the line to one of eight directions, and release
 * runs checkAnswer, then deleteLines. A new match is copied onto a permanent marker by drawLines,
 * and isWin counts progress.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class lineAlg : MonoBehaviour
{
	/// <summary>
	/// Grid width in world units and its start offsets. createGame swaps in the Wide values when
	/// the camera aspect is below screenAspectTrash and changePosition is set.
	/// </summary>
	public int tableWidthByUnitWide = 10;
	public int tableWidthByUnit = 12;
	public float tableXcorStart = 0.5f;
	public float tableYcorStart = 0.5f;
	public float tableXcorStartWide = 0.5f;
	public float tableYcorStartWide = 2.5f;

	public bool changePosition;
	/// <summary>
	/// Aspect threshold compared with Camera.main.aspect in createGame and also passed on to
	/// dymTable.createTable.
	/// </summary>
	public float screenAspectTrash;

	/// <summary>
	/// Indexed together by tutorial step: the name of the cell a demo stroke starts on, and the
	/// world offset added to the stroke's end on each tick.
	/// </summary>
	public string[] tutorialStartPosition;
	public Vector3[] tutorialDirections;
	public GameObject hand, letterTimer, timeValue, fallingLetters;
	public GameObject MenuGameCompleted, MenuGamePaused, MenuDiscription, pauseIcon;

	public static bool isPlaying;
	/// <summary>
	/// Answer keys already scored this round, so the same start-plus-end string cannot count twice.
	/// </summary>
	List<string> foundAnswers = new List<string>();
	/// <summary>
	/// Round state string: Start and createGame clear it, isWin tests it for "timeUp" and sets it
	/// to "won".
	/// </summary>
	public static string gameStat;

	public AudioClip playBgMusic, menuBgMusic;
	public AudioSource audioSource;

	/// <summary>
	/// Permanent marker pools indexed by the numbers in lineNumbers. A find moves one of each onto
	/// the drawn stroke, and reCreateGame parks them all at (-10, 19.5).
	/// </summary>
	public GameObject[] circleB, circleT, lineM;
	string help, finalAnswer;
	/// <summary>
	/// Cell names at the two ends of the current stroke; their concatenation is the key compared
	/// with hints, and endCell changes only through setCells.
	/// </summary>
	static string startCell = string.Empty, endCell = string.Empty;

	public letters let;
	public DynamicTable dymTable;
	/// <summary>
	/// Templates looked up by name in createGame and cloned for every new stroke.
	/// </summary>
	GameObject lineGameObject,circleHalf1, circleHalf2, circle1Pos, circle2Pos, circlePos;
	public static ArrayList answerHelp = new ArrayList();
	/// <summary>
	/// line, cir1 and cir2 are the clones for the stroke in progress; deleteLines destroys them on
	/// release.
	/// </summary>
	GameObject line, cir1, cir2, originCoord, topCoord;
	bool isFirstTime = true;

	Vector3 pos1, pos2, tempPos, lineTrans;
	/// <summary>
	/// gridHypo is the diagonal length of one cell, used to snap diagonal strokes; scaleFactor is
	/// the side of one cell.
	/// </summary>
	float gridHypo, tempRound, angle, distance, angleDistance, scaleFactorNew;
	float originCoordX, originCoordY, topCoordX, topCoordY;
	float scaleFactor, newLineScale, markerDepth;

	/// <summary>
	/// Marker slots still free this round; drawLines removes one per find, and both fill loops put
	/// 12 in it.
	/// </summary>
	List<int> lineNumbers;
	/// <summary>
	/// Accepted answer keys, filled by setAnswer; checkAnswer reads its Count, so setAnswer must
	/// run before the first release.
	/// </summary>
	static List<string> hints;
	int lineNumber, lineTemp, correctAnswers, tableSize;
	bool answerFound, draw;

	public static string[] gameAnswers;
	public int[,] arraytest = new int[,] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } };
	static GameObject HelpText;
	public static string lastLetter;

	/// <summary>
	/// Runs as a coroutine so each tutorial pass can be awaited; the loop ends only once the
	/// firstTime preference no longer reads "true".
	/// </summary>
	private IEnumerator Start()
	{

		gameStat = string.Empty;
		Button.isLoading = false;

		if (PlayerPrefs.GetString("firstTime", "true") == "true")
		{
			createGame();
			while (PlayerPrefs.GetString("firstTime", "true") == "true")
			{
				yield return StartCoroutine(tutourial());
				reCreateGame();
			}
		}
		else
			createGame();
	}

	/// <summary>
	/// Resets a round without rebuilding the grid. It needs createGame to have run first, since
	/// lineNumbers is created there.
	/// </summary>
	void reCreateGame ()
	{
		correctAnswers = 0;
		foundAnswers.Clear ();
		lineNumbers.Clear ();
		resetValues ();
		for (int i = 0; i < lineM.Length; i++)
		{
			circleB [i].transform.position = new Vector3 (-10, 19.5f, 0);
			circleT [i].transform.position = new Vector3 (-10, 19.5f, 0);
			lineM [i].transform.position = new Vector3 (-10, 19.5f, 0);
		}
		// Refills the 12 marker slots emptied by drawLines.
		for (int i = 0; i < 12; i++)
			lineNumbers.Add (i);
		
		timer.resetTimer ();
		let.resetMark ();
	}

	public void createGame()
	{
		// On narrow screens the wide layout values replace the normal ones before the table is
		// built.
		if (Camera.main.aspect < screenAspectTrash && changePosition){
			tableWidthByUnit = tableWidthByUnitWide;
			tableXcorStart = tableXcorStartWide;
			tableYcorStart = tableYcorStartWide;
		}
		correctAnswers = 0;
		gameStat = string.Empty;
		resetValues();
		if (MenuGameCompleted != null)
			MenuGameCompleted.gameObject.SetActive(false);
		if (MenuGamePaused != null)
			MenuGamePaused.gameObject.SetActive(false);
		if (settings.getSetting("music") == "on")
		{
			backgroundMusic.source.clip = playBgMusic;
			backgroundMusic.source.Play();
		}
		letterTimer.SendMessage("startTimer", SendMessageOptions.DontRequireReceiver);
		gameInfo.gamePlay = true;
		// On first run, category and difficulty are forced to "1" and the pause icon is left as it
		// is.
		if (PlayerPrefs.GetString("firstTime", "true") == "true")
		{
			gameGod.gameCategory = "1";
			gameGod.gameDifficalty = "1";
		}
		else
		{
			pauseIcon.SetActive(true);
			gameGod.gameDifficalty = settings.getSetting("difficalty");
		}

		gameGod.make(gameGod.gameDifficalty);
		tableSize = gameGod.tableSize;
		// World size of one cell: with a width of 12 units and a tableSize of 8, each cell is 1.5
		// units; caps, fonts and the hand sprite all scale by this.
		scaleFactor = (float)tableWidthByUnit / tableSize;
		dymTable.createTable(tableWidthByUnit, scaleFactor, tableXcorStart, tableYcorStart, screenAspectTrash);

		lineNumbers = new List<int>();
		for (int i = 0; i < 12; i++)
			lineNumbers.Add(i);
		HelpText = GameObject.Find("helpText");
		int fontSize = HelpText.GetComponent<TextMesh>().fontSize;
		// Scales the help font by the cell size, truncating, e.g. 40 becomes 60 at a factor of
		// 1.5; the letters get the same size.
		fontSize = (int)(fontSize * scaleFactor);
		HelpText.GetComponent<TextMesh>().fontSize = fontSize;

		let.getLetters(fontSize, tableSize);
		lineGameObject = GameObject.Find("lineMain");
		circleHalf1 = GameObject.Find("circleHafe1");
		circleHalf2 = GameObject.Find("circleHafe2");
		originCoord = GameObject.Find("originCoord");
		topCoord = GameObject.Find("topCoord");
		// Grid bounds are read once here; dragging and every drawSprite edge check compare against
		// them.
		originCoordX = originCoord.transform.position.x;
		originCoordY = originCoord.transform.position.y;
		topCoordX = topCoord.transform.position.x;
		topCoordY = topCoord.transform.position.y;
		// scaleFactor times the square root of 2, e.g. about 2.12 for cells of 1.5.
		gridHypo = Mathf.Sqrt(Mathf.Pow(scaleFactor, 2) + Mathf.Pow(scaleFactor, 2));
		if (hand != null)
			hand.transform.localScale = hand.transform.localScale * scaleFactor;
	}

	/// <summary>
	/// markerDepth is the z offset for the next permanent marker and goes down 0.0001 with each
	/// find, so later markers never share a depth with earlier ones.
	/// </summary>
	void resetValues()
	{
		markerDepth = 1;
	}

	/// <summary>
	/// Tears down the live stroke and clears the help text. Zeroing pos1 is what checkAnswer reads
	/// as no stroke.
	/// </summary>
	void deleteLines()
	{
		Destroy(line);
		Destroy(cir1);
		Destroy(cir2);
		setHelp(string.Empty);
		pos1 = Vector3.zero;
	}

	/// <summary>
	/// Called after a new match: counts it, takes a free marker slot, and copies the live caps and
	/// line onto that slot's objects, pushed back by markerDepth.
	/// </summary>
	void drawLines()
	{
		correctAnswers++;
		lineTemp = RandomInt.randomNumber(0, lineNumbers.Count);
		lineNumber = lineNumbers[lineTemp];
		// The chosen slot leaves the list, so no slot is reused within a round.
		lineNumbers.RemoveAt(lineTemp);


		if (circleB != null)
		{
			tempPos = cir1.transform.position;
			tempPos.z = tempPos.z + markerDepth;
			circleB[lineNumber].transform.position = tempPos;
			circleB[lineNumber].transform.rotation = cir1.transform.rotation;
			circleB[lineNumber].transform.localScale = cir1.transform.localScale;
		}
		if (circleT != null)
		{
			tempPos = cir2.transform.position;
			tempPos.z = tempPos.z + markerDepth;
			circleT[lineNumber].transform.position = tempPos;
			circleT[lineNumber].transform.rotation = cir2.transform.rotation;
			circleT[lineNumber].transform.localScale = cir2.transform.localScale;
		}
		if (lineM != null)
		{
			tempPos = cir1.transform.position;
			tempPos.z = tempPos.z + markerDepth;
			lineM[lineNumber].transform.position = tempPos;
			Vector3 tempScale = line.transform.localScale;
			// Removes half of the 1% that drawSprite adds to the live length, e.g. 3.03 becomes
			// about 3.015.
			tempScale.x = tempScale.x - (0.01f * tempScale.x / 2);
			lineM[lineNumber].transform.localScale = tempScale;
			lineM[lineNumber].transform.rotation = line.transform.rotation;
		}
		markerDepth = markerDepth - 0.0001f;
	}

	/// <summary>
	/// Ends the round only when every word is found and the tutorial is over. After a time-out it
	/// switches to menu music and shows the completion menu; otherwise it sets "won" and plays the
	/// win animation. Both paths record the level and save the score. Any other call plays the clap
	/// animation unless time is up.
	/// </summary>
	void isWin()
	{
		if (correctAnswers == gameGod.numOfWords && PlayerPrefs.GetString("firstTime", "true") != "true")
		{
			gameInfo.gamePlay = false;
			timer.isTimer = false;
			if (gameStat == "timeUp")
			{
				if (settings.getSetting("music") == "on")
				{
					backgroundMusic.source.clip = menuBgMusic;
					backgroundMusic.source.Play();
				}
				MenuGameCompleted.gameObject.SetActive(true);
			}
			else
			{
				gameStat = "won";
				testAnimation.setAnimation("win", true);
			}
			gameInfo.setLevelCompleted();
			saveTime.saveScore();
		}
		else if (gameStat != "timeUp")
		{
			testAnimation.setAnimation("clap", true);
		}
	}

	/// <summary>
	/// Joins startCell and endCell, e.g. cells named c1 and c5 give "c1c5". A hint equal to it and
	/// not yet found animates the letters, marks hint i and records the key. Returns true only for
	/// a new match, and false when there is no stroke.
	/// </summary>
	bool checkAnswer()
	{
		bool check = false;
		if (pos1 != Vector3.zero)
		{
			bool play = false;

			finalAnswer = startCell + endCell;
			for (int i = 0; i < hints.Count; i++)
			{
				if (hints[i] == finalAnswer && !foundAnswers.Contains(finalAnswer))
				{
					let.animateLetters(startCell, endCell);
					check = true;
					play = true;
					let.markline(i);
					// Recording the key inside the loop means an identical hint later in the list
					// is not matched in the same call.
					foundAnswers.Add(finalAnswer);
				}
			}
			if (play)
			{
				drawLines();
				play = false;

				isWin();
			}
		}
		return check;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			correctAnswers++;
			isWin();
		}

		// Player input counts only during play after the tutorial; during the tutorial the
		// coroutine drives the stroke instead.
		if (gameInfo.gamePlay && PlayerPrefs.GetString("firstTime", "true") != "true")
		{


			if (Input.GetMouseButtonDown(0))
			{
				// A zero-direction 2D raycast at the pointer's world point returns the collider
				// under it; colliders tagged "menu" do not start a stroke.
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

				if (hit.collider != null)
					if (hit.collider.tag != "menu")
					{
						startCell = hit.collider.name;
						endCell = startCell;
						pos1 = hit.collider.gameObject.transform.position;
						// Lifted 0.1 in z so the stroke sits at a different depth from the cell.
						pos1.z = pos1.z + 0.1f;
						pos2 = pos1;

						line = Instantiate(lineGameObject) as GameObject;
						// Zero scale hides the line until drawSprite sizes it.
						line.transform.localScale = new Vector2(0, 0);
						line.transform.position = pos1;

						cir1 = Instantiate(circleHalf1) as GameObject;
						cir1.transform.localScale = cir1.transform.localScale * scaleFactor;
						cir1.transform.position = pos1;
						cir1.name = "cirB";

						cir2 = Instantiate(circleHalf2) as GameObject;
						cir2.transform.localScale = cir2.transform.localScale * scaleFactor;
						cir2.transform.position = pos2;
						cir2.name = "cirT";

						// Gates the drag and release branches, so presses that miss a cell do
						// nothing.
						isPlaying = true;
					}
			}
			if (Input.GetMouseButton(0) && isPlaying)
			{


				pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Direction from start to pointer in degrees, from -180 to 180; drawSprite folds
				// it into 0 to 360.
				angle = Mathf.Atan2(pos2.y - pos1.y, pos2.x - pos1.x) * 180 / Mathf.PI;

				// Snaps only while the pointer is within half a cell of the grid bounds, or 0.6 of
				// a cell below the bottom edge.
				if ((pos2.x >= originCoordX - (scaleFactor * 0.5f))
					&& ((pos2.y >= originCoordY - scaleFactor * 0.6f)
					&& (pos2.x <= topCoordX + (scaleFactor * 0.5f))
					&& (pos2.y <= topCoordY + (scaleFactor * 0.5f))))
				{

					drawSprite(angle);
				}

			}
			if (Input.GetMouseButtonUp(0) && isPlaying)
			{
				isPlaying = false;
				// The check must come before deleteLines, because checkAnswer and drawLines read
				// the live line and caps.
				checkAnswer();
				deleteLines();
			}
		}
	}

	/// <summary>
	/// Plays each scripted stroke in turn. On a step's first tick it spawns a stroke at the named
	/// cell, the same way a press does. Every 0.01 s tick after that, it moves the end by the
	/// step's direction, moves the hand there, snaps the line and checks for a match. A match hides
	/// the hand, waits 0.2 s, removes the stroke, waits 1.5 s and moves to the next step.
	/// </summary>
	IEnumerator tutourial()
	{
		for (int j = 0; j < tutorialStartPosition.Length; j++)
		{
			answerFound = false;

			while (!answerFound)
			{
				yield return StartCoroutine(sleep(0.01f));
				if (isFirstTime)
				{

					GameObject go = GameObject.Find(tutorialStartPosition[j]);
					startCell = tutorialStartPosition[j];
					endCell = startCell;
					pos1 = go.transform.position;
					pos1.z = pos1.z + 0.1f;
					pos2 = pos1;

					line = Instantiate(lineGameObject) as GameObject;
					line.transform.localScale = new Vector2(0, 0);
					line.transform.position = pos1;

					cir1 = Instantiate(circleHalf1) as GameObject;
					cir1.transform.localScale = cir1.transform.localScale * scaleFactor;
					cir1.transform.position = pos1;
					cir1.name = "circleB";

					cir2 = Instantiate(circleHalf2) as GameObject;
					cir2.transform.localScale = cir2.transform.localScale * scaleFactor;
					cir2.transform.position = pos2;
					cir2.name = "circleT";
					isFirstTime = false;
					// Straight directions set followObj.fast to false and diagonal ones set it to
					// true.
					if (tutorialDirections[j].y == 0 || tutorialDirections[j].x == 0)
					{
						followObj.fast = false;
					}
					else
					{
						followObj.fast = true;
					}
				}
				else if (!answerFound)
				{
					pos2 = pos2 + tutorialDirections[j];
					tempPos = pos2;
					// The hand is drawn 1.5 units nearer in z than the stroke end.
					tempPos.z = tempPos.z - 1.5f;
					hand.transform.position = tempPos;
					if (!hand.GetComponent<SpriteRenderer>().enabled)
					{
						hand.GetComponent<SpriteRenderer>().enabled = true;
					}
					angle = Mathf.Atan2(pos2.y - pos1.y, pos2.x - pos1.x) * 180 / Mathf.PI;
					if ((pos2.x >= originCoordX - (scaleFactor * .5f))
						&& ((pos2.y >= originCoordY - (scaleFactor * .5f))
						&& (pos2.x <= topCoordX + (scaleFactor * .5f))
						&& (pos2.y <= topCoordY + (scaleFactor * .5f))))
					{

						drawSprite(angle);
					}

					// Checked every tick; it stays false until the key formed from endCell matches
					// an unfound hint.
					if (checkAnswer())
					{
						answerFound = true;
						// Makes the next step spawn its own stroke on its first tick.
						isFirstTime = true;
						hand.GetComponent<SpriteRenderer>().enabled = false;

						yield return StartCoroutine(sleep(.2f));
						deleteLines();
						yield return StartCoroutine(sleep(1.5f));
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Snaps the live stroke to the nearest of eight directions, each owning a 45-degree sector,
	/// and to a whole number of cells. It then moves cir2 to the snapped end, stretches and rotates
	/// the line, rotates both caps and refreshes the help text. If the snapped end would pass the
	/// grid bounds by more than 0.1, the previous drawing stays.
	/// </summary>
	void drawSprite(float angle)
	{
		lineTrans = pos1;

		// Maps -180..180 into 0..360, so the right sector has to test both ends of the circle.
		if (angle < 0)
			angle = angle + 360;

		if ((angle > 337.5) || (angle < 22.5))
		{
			// RIGHT
			distance = Vector2.Distance(pos1, pos2);
			// Rounds the length to the nearest whole cell: with cells of 1.5, a length of 4 leaves
			// 1.0, a fraction of 0.67, so it rounds up to 4.5; a length of 3.5 leaves 0.33 and
			// rounds down to 3.
			tempRound = ((distance % scaleFactor) / scaleFactor);
			if (tempRound < 0.5)
			{
				distance = distance - (distance % scaleFactor);
				scaleFactorNew = distance;
				lineTrans.x = scaleFactorNew + pos1.x;
			}
			else
			{
				distance = distance - (distance % scaleFactor) + scaleFactor;
				scaleFactorNew = distance;
				lineTrans.x = scaleFactorNew + pos1.x;
			}
			if (lineTrans.x <= topCoordX + .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				// Line x scale is the snapped length plus 1%, and y is one cell thick.
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 0);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 0);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 0);
			}
		}
		else if ((angle >= 22.5) && (angle < 67.5))
		{
			//SLOW DIAGONAL RIGHT UP
			scaleFactorNew = Vector2.Distance(pos1, pos2);

			// 0.707 is about cos 45, splitting a diagonal length into equal x and y offsets.
			angleDistance = scaleFactorNew * .707f;
			lineTrans.x = angleDistance + pos1.x;
			lineTrans.y = angleDistance + pos1.y;
			// Diagonals round to whole cell diagonals: with gridHypo 2.12, a length of 5 leaves
			// 0.76, a fraction of 0.36, so it rounds down to 4.24, or about 3 units in both x and
			// y.
			tempRound = ((scaleFactorNew % gridHypo) / gridHypo);


			if (tempRound < 0.5)
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo);
				angleDistance = scaleFactorNew * .707f;

				lineTrans.x = angleDistance + pos1.x;
				lineTrans.y = angleDistance + pos1.y;
			}
			else
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo) + gridHypo;
				angleDistance = scaleFactorNew * .707f;

				lineTrans.x = angleDistance + pos1.x;
				lineTrans.y = angleDistance + pos1.y;
			}
			if (lineTrans.x <= topCoordX + .1f && lineTrans.y <= topCoordY + .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 45);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 45);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 45);
			}
		}
		else if ((angle > 67.5) && (angle < 112.5))
		{
			//SLOW STRAIGHT UP

			distance = Vector2.Distance(pos1, pos2);
			tempRound = ((distance % scaleFactor) / scaleFactor);
			if (tempRound < 0.5)
			{
				distance = distance - (distance % scaleFactor);
				scaleFactorNew = distance;
				lineTrans.y = scaleFactorNew + pos1.y;
			}
			else
			{
				distance = distance - (distance % scaleFactor) + scaleFactor;
				scaleFactorNew = distance;
				lineTrans.y = scaleFactorNew + pos1.y;
			}
			// Straight up is limited only by the top edge; x stays at the start cell.
			if (lineTrans.y <= topCoordY + .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 90);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 90);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 90);
			}
		}
		else if ((angle > 112.5) && (angle < 157.5))
		{
			//SLOW DIAGONAL UP LEFT

			scaleFactorNew = Vector2.Distance(pos1, pos2);

			angleDistance = scaleFactorNew * .707f;
			lineTrans.x = -angleDistance + pos1.x;
			lineTrans.y = angleDistance + pos1.y;
			tempRound = ((scaleFactorNew % gridHypo) / gridHypo);
			if (tempRound < 0.5)
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo);
				angleDistance = scaleFactorNew * .707f;

				lineTrans.x = -angleDistance + pos1.x;
				lineTrans.y = angleDistance + pos1.y;
			}
			else
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo) + gridHypo;
				angleDistance = scaleFactorNew * .707f;

				lineTrans.x = -angleDistance + pos1.x;
				lineTrans.y = angleDistance + pos1.y;
			}
			// Up-left must stay right of the left edge and below the top edge.
			if (lineTrans.x >= originCoordX - .1f && lineTrans.y <= topCoordY + .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 135);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 135);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 135);
			}

		}
		else if ((angle > 157.5) && (angle < 202.5))
		{
			//LEFT
			distance = Vector2.Distance(pos1, pos2);
			tempRound = ((distance % scaleFactor) / scaleFactor);
			if (tempRound < 0.5)
			{
				distance = distance - (distance % scaleFactor);
				scaleFactorNew = distance;
				lineTrans.x = -scaleFactorNew + pos1.x;
			}
			else
			{
				distance = distance - (distance % scaleFactor) + scaleFactor;
				scaleFactorNew = distance;
				lineTrans.x = -scaleFactorNew + pos1.x;
			}

			// Left is limited only by the left edge.
			if (lineTrans.x >= originCoordX - .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 180);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 180);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 180);
			}
		}
		else if ((angle > 202.5) && (angle < 247.5))
		{
			//SLOW DIAGONAL DOWN LEFT
			scaleFactorNew = Vector2.Distance(pos1, pos2);

			angleDistance = scaleFactorNew * .707f;
			lineTrans.x = -angleDistance + pos1.x;
			lineTrans.y = -angleDistance + pos1.y;
			tempRound = ((scaleFactorNew % gridHypo) / gridHypo);
			if (tempRound < 0.5)
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo);
				angleDistance = scaleFactorNew * .707f;

				lineTrans.x = -angleDistance + pos1.x;
				lineTrans.y = -angleDistance + pos1.y;
			}
			else
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo) + gridHypo;
				angleDistance = scaleFactorNew * .707f;

				lineTrans.x = -angleDistance + pos1.x;
				lineTrans.y = -angleDistance + pos1.y;
			}
			// Down-left must stay right of the left edge and above the bottom edge.
			if (lineTrans.x >= originCoordX - .1f && lineTrans.y >= originCoordY - .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 225);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 225);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 225);
			}

		}
		else if ((angle > 247.5) && (angle < 292.5))
		{
			//SLOW STRAIGHT DOWN
			distance = Vector2.Distance(pos1, pos2);
			tempRound = ((distance % scaleFactor) / scaleFactor);
			if (tempRound < 0.5)
			{
				distance = distance - (distance % scaleFactor);
				scaleFactorNew = distance;
				lineTrans.y = -scaleFactorNew + pos1.y;
			}
			else
			{
				distance = distance - (distance % scaleFactor) + scaleFactor;
				scaleFactorNew = distance;
				lineTrans.y = -scaleFactorNew + pos1.y;
			}

			// Straight down is limited only by the bottom edge.
			if (lineTrans.y >= originCoordY - .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 270);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 270);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 270);
			}
		}
		else if ((angle > 292.5) && (angle < 337.5))
		{
			//SLOW DIAGONAL RIGHT DOWN
			scaleFactorNew = Vector2.Distance(pos1, pos2);

			angleDistance = scaleFactorNew * .707f;
			lineTrans.x = angleDistance + pos1.x;
			lineTrans.y = -angleDistance + pos1.y;
			tempRound = ((scaleFactorNew % gridHypo) / gridHypo);
			if (tempRound < 0.5)
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo);
				angleDistance = scaleFactorNew * .707f;
				lineTrans.x = angleDistance + pos1.x;
				lineTrans.y = -angleDistance + pos1.y;
			}
			else
			{
				scaleFactorNew = scaleFactorNew - (scaleFactorNew % gridHypo) + gridHypo;
				angleDistance = scaleFactorNew * .707f;
				lineTrans.x = angleDistance + pos1.x;
				lineTrans.y = -angleDistance + pos1.y;
			}

			// Down-right must stay left of the right edge and above the bottom edge.
			if (lineTrans.x <= topCoordX + .1f && lineTrans.y >= originCoordY - .1f)
			{
				setHelp(let.getHelp(startCell, endCell));
				line.transform.localScale = new Vector2(scaleFactorNew + (0.01f * scaleFactorNew), scaleFactor);
				line.transform.rotation = Quaternion.Euler(0, 0, 315);
				cir2.transform.position = lineTrans;
				cir1.transform.rotation = Quaternion.Euler(0, 0, 315);
				cir2.transform.rotation = Quaternion.Euler(0, 0, 315);
			}
		}
	}

	IEnumerator sleep(float time)
	{
		yield return new WaitForSeconds(time);
	}


	/// <summary>
	/// Updates the stroke's end cell; the next help text and answer key use it.
	/// </summary>
	public static void setCells(string end)
	{
		endCell = end;
	}
	/// <summary>
	/// Writes to the helpText object found in createGame, so it needs createGame to have run.
	/// </summary>
	public void setHelp(string help)
	{
		HelpText.GetComponent<TextMesh>().text = help;
	}
	/// <summary>
	/// Replaces the hint list with a fresh copy of answers; a null array would throw in the loop.
	/// </summary>
	public static void setAnswer(string[] answers)
	{
		hints = new List<string>();
		foreach (string answer in answers)
		{
			hints.Add(answer);
		}
	}
}
