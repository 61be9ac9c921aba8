// The engine's part for the start (example/): builds the three scenes as the editor would have saved them:
// objects, the project's components and their inspector fields, nothing else. Sprites and clips
// are named placeholders; templates lie outside the view.
using UnityEngine;

/// <summary>
/// Every builder here sets the static mainCamera through camera() before anything else, because
/// view() reads it; a builder that called view() before camera() would place objects by the
/// previous scene's camera, or fail on null.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Register("Menus", menus);
		// Both round scenes share one builder; the lambdas put off the call until the builder is
		// invoked and fix the flag that picks the tutorial variant.
		Engine.Register("gameWorld", () => gameWorld(false));
		Engine.Register("firstTime", () => gameWorld(true));
	}

	/// <summary>
	/// Holds the camera of the scene being built, replaced by each call to camera().
	/// </summary>
	static Camera mainCamera;
	/// <summary>
	/// Each clip is created once and the same object is handed to every scene built, so
	/// esc.menuBgMusic and lineAlg.menuBgMusic refer to one instance.
	/// </summary>
	static AudioClip menuMusic = new AudioClip("menu music"), playMusic = new AudioClip("play music"), click = new AudioClip("click");

	/// <summary>
	/// The position is set before parenting, so it is given in world terms; with no parent,
	/// SetParent receives null.
	/// </summary>
	static GameObject make(string name, Vector3 at, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = at;
		go.transform.SetParent(parent == null ? null : parent.transform);
		return go;
	}

	/// <summary>
	/// The scale carries width and height, and BoxCollider2D derives its extents from localScale: a
	/// button 6 by 1.5 with the default size 1 by 1 gets half-extents of 3 and 0.75.
	/// </summary>
	static GameObject make(string name, Vector3 at, float width, float height, GameObject parent = null)
	{
		GameObject go = make(name, at, parent);
		go.transform.localScale = new Vector3(width, height, 1);
		return go;
	}

	/// <summary>A point of the view that the main camera has when it stands at cameraAt.</summary>
	static Vector3 view(Transform cameraAt, float x, float y)
	{
		// Maps a viewport point as if the camera stood elsewhere: with size 7.5 and an 800 by 480
		// screen, (0.5, 0.75) from the camera at (0, 0, -10) gives (0, 3.75, 0); minus the
		// camera's position that is (0, 3.75, 10), and plus categoriesPoint (40, 0, -10) it
		// becomes (40, 3.75, 0).
		return mainCamera.ViewportToWorldPoint(new Vector3(x, y, 10)) - mainCamera.transform.position + cameraAt.position;
	}

	/// <summary>
	/// An empty shown string keeps the object out of Host.View until some script writes text into
	/// it.
	/// </summary>
	static TextMesh text(string name, Vector3 at, string shown, GameObject parent = null)
	{
		TextMesh text = make(name, at, parent).AddComponent<TextMesh>();
		text.text = shown;
		text.fontSize = 40;
		return text;
	}

	static SpriteRenderer sprite(GameObject go, string name)
	{
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		// A null name leaves the renderer without a sprite, and Host.View lists no sprite that is
		// null.
		renderer.sprite = name == null ? null : new Sprite(name);
		return renderer;
	}

	static void camera(Vector3 at)
	{
		GameObject go = make("Main Camera", at);
		// Camera.main returns the camera of the first active object with this tag.
		go.tag = "MainCamera";
		mainCamera = go.AddComponent<Camera>();
		// A half-height of 7.5 makes the view 15 units high and, at 800 by 480, 25 units wide.
		mainCamera.orthographicSize = 7.5f;
	}

	static Button button(string name, string label, Vector3 at, GameObject parent)
	{
		GameObject go = make(name, at, 6, 1.5f, parent);
		sprite(go, null);
		// The label sits at the button's own position, so Host.label finds the button's collider
		// under it and the view reads "buttonNewGame:New Game".
		text(name + "Label", at, label, go);
		// resetPosition.reset reads this Rigidbody to zero its angular velocity.
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		go.AddComponent<buttonSound>().audioClip = click;
		go.AddComponent<resetPosition>();
		Button button = go.AddComponent<Button>();
		button.textColorDefault = Color.white;
		button.textColorSelected = Color.yellow;
		button.rotationSpeed = 20;
		return button;
	}

	static buttonSetting back(string name, Vector3 at, Transform nextPos, GameObject[] resetButton)
	{
		// The 2 by 2 scale gives its collider half-extents of 1.
		GameObject go = make(name, at, 2, 2);
		sprite(go, "back");
		go.AddComponent<BoxCollider2D>();
		buttonSetting back = go.AddComponent<buttonSetting>();
		back.sprNormal = new Sprite("back");
		back.sprDown = new Sprite("back pressed");
		back.nextPos = nextPos;
		// Each back button receives the same array of the four main menu buttons that esc gets.
		back.resetButton = resetButton;
		return back;
	}

	static void menus()
	{
		camera(new Vector3(0, 0, -10));
		// The panels lie 40 units apart, more than the view's 25 by 15, so only one panel can be
		// in view at a time.
		Transform main = make("mainPoint", mainCamera.transform.position).transform;
		Transform categories = make("categoriesPoint", new Vector3(40, 0, -10)).transform;
		Transform settingsPoint = make("settingsPoint", new Vector3(-40, 0, -10)).transform;
		Transform levels = make("levelsPoint", new Vector3(0, -40, -10)).transform;
		// Prefabs: templates that are copied, kept inactive as assets would be.
		GameObject prefabs = make("prefabs", new Vector3(0, 100, 0));
		// Deactivating the parent leaves every template under it inactive in the hierarchy, so
		// Host.View and Host.pointAt skip them.
		prefabs.SetActive(false);

		GameObject music = make("backgroundMusic", main.position);
		music.AddComponent<AudioSource>().clip = menuMusic;
		music.AddComponent<backgroundMusic>();
		// At 120 units a second a slide of 40 units from the main point to a panel takes a third
		// of a second, well inside the second of play that follows each command.
		make("slideMenu", main.position).AddComponent<slideMenu>().speed = 120;

		GameObject letter = make("letter", prefabs.transform.position, prefabs);
		letter.AddComponent<TextMesh>();
		letter.AddComponent<destroy>().second = 3;
		letter.AddComponent<Rigidbody2D>();
		// Viewport y 1.2 lies above the top edge, so letters start outside the view.
		generator letters = make("generator", view(main, 0.5f, 1.2f)).AddComponent<generator>();
		letters.letterPrefab = letter;
		letters.letters = new string[] { "W", "O", "R", "D", "S", "E", "A", "C", "H" };

		GameObject loading = make("Loading", main.position);
		loading.AddComponent<GUITexture>();
		loading.AddComponent<ScreenSize>();
		// The components are added first, then the object is deactivated.
		loading.SetActive(false);

		GameObject menu1 = make("menu1", view(main, 0.5f, 0.5f));
		// The buttons stand 0.15 of the view apart, 2.25 units, more than their 1.5-unit height,
		// so their colliders do not overlap.
		Button newGame = button("buttonNewGame", "New Game", view(main, 0.5f, 0.75f), menu1);
		newGame.nextPos = categories;
		newGame.loadingScreen = loading;
		Button settingsButton = button("buttonSettings", "Settings", view(main, 0.5f, 0.6f), menu1);
		settingsButton.nextPos = settingsPoint;
		Button levelsButton = button("buttonLevels", "Levels", view(main, 0.5f, 0.45f), menu1);
		levelsButton.nextPos = levels;
		Button quickStart = button("buttonQuickStart", "Quick Start", view(main, 0.5f, 0.3f), menu1);
		quickStart.isQuickStart = true;
		quickStart.loadingScreen = loading;
		GameObject[] menuButtons = { newGame.gameObject, settingsButton.gameObject, levelsButton.gameObject, quickStart.gameObject };

		esc escape = make("esc", main.position).AddComponent<esc>();
		// Only the main and category points are given as menu positions.
		escape.menuPositions = new Transform[] { main, categories };
		escape.settingPos = settingsPoint;
		escape.resetButton = menuButtons;
		escape.menuBgMusic = menuMusic;

		// The category panel: three categories and the final stage.
		GameObject menu2 = make("menu2", view(categories, 0.5f, 0.5f));
		CategoryOrganizer organizer = menu2.AddComponent<CategoryOrganizer>();
		string[] titles = { "Animals", "Fruits", "Colours", "Final Stage" };
		organizer.categoryIcons = new GameObject[4];
		organizer.categoryTitle = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Icons are named "1" to "4", which become their titleId; their viewport x of 0.15,
			// 0.3, 0.45 and 0.6 at y 0.55 matches the organizer's xStart, xGap and yStart set
			// below.
			GameObject icon = make((i + 1).ToString(), view(categories, 0.15f + 0.15f * i, 0.55f), 2.5f, 2.5f, menu2);
			sprite(icon, "icon");
			icon.AddComponent<Rigidbody>();
			icon.AddComponent<BoxCollider2D>();
			icon.AddComponent<resetPosition>();
			Button category = icon.AddComponent<Button>();
			category.titleId = icon.name;
			category.catagory = true;
			// Only the fourth icon, the final stage, is the big one.
			category.isBigIcon = i == 3;
			category.spriteChange = false;
			category.loadingScreen = loading;
			organizer.categoryIcons[i] = icon;
			// Each title stands on its icon, so Host.View shows it as "1:Animals" and so on.
			organizer.categoryTitle[i] = text("title" + icon.name, icon.transform.position, titles[i], menu2).gameObject;
			organizer.categoryTitle[i].AddComponent<MeshRenderer>();
		}
		GameObject lockObj = make("lock", view(categories, 0.885f, 0.4f), menu2);
		lockCtrl lockControl = lockObj.AddComponent<lockCtrl>();
		lockControl.sRenderer = sprite(lockObj, null);
		lockControl.locked = new Sprite("locked");
		lockControl.unlocked = new Sprite("unlocked");
		make("lockShadow", lockObj.transform.position, lockObj);
		// The count starts empty, so it stays out of the view until text is written.
		text("lockCount", view(categories, 0.885f, 0.33f), string.Empty, lockObj);
		organizer.lockObj = lockObj;
		organizer.notPlayedColor = Color.gray;
		organizer.noOfColumn = 4;
		organizer.noOfRow = 1;
		organizer.xStart = 0.15f;
		organizer.yStart = 0.55f;
		organizer.zPosition = 10;
		organizer.xGap = 0.15f;
		organizer.yGap = 0.1f;
		organizer.numOfScreen = 1;
		organizer.sun = make("sun", view(categories, 0.885f, 0.8f), menu2);
		organizer.lockIcon = make("lockIcon", view(categories, 0.885f, 0.8f), menu2);
		organizer.lockIcon.AddComponent<Animator>();
		organizer.camera2 = make("camera2", categories.position, menu2);
		organizer.menuContainer = make("menuContainer", categories.position, menu2);
		organizer.menuContRect = organizer.menuContainer.AddComponent<RectTransform>();
		organizer.scrollBar = make("scrollBar", categories.position, menu2).AddComponent<UnityEngine.UI.Scrollbar>();
		organizer.startPos = categories;
		organizer.settingPos = settingsPoint;
		organizer.menu1 = menu1;

		buttonSetting backC = back("backC", view(categories, 0.07f, 0.9f), main, menuButtons);
		backC.menu1 = menu1;
		screenPosition place = backC.gameObject.AddComponent<screenPosition>();
		// The view point equals the one used to build the button, so when Button clears arranged,
		// screenPosition puts it back at the same spot relative to wherever the camera has
		// stopped.
		place.viewPoint = new Vector3(0.07f, 0.9f, 10);
		place.arranged = true;

		foreach (string setting in new string[] { "music", "sound" })
		{
			// 0.2 of the view's width is 5 units, so the two 3-wide toggles do not overlap.
			GameObject toggle = make(setting, view(settingsPoint, setting == "music" ? 0.4f : 0.6f, 0.55f), 3, 3);
			sprite(toggle, null);
			toggle.AddComponent<BoxCollider2D>();
			oneButton flip = toggle.AddComponent<oneButton>();
			flip.select = new Sprite(setting + " on");
			flip.deselect = new Sprite(setting + " off");
		}
		back("backSettings", view(settingsPoint, 0.07f, 0.9f), main, menuButtons);

		// The level tile, its number and the lock are templates under the inactive prefabs, handed
		// to levelMenu for a 3 by 3 grid.
		GameObject tile = make("levelBG", prefabs.transform.position, 2.5f, 2.5f, prefabs);
		sprite(tile, null);
		tile.AddComponent<Rigidbody>();
		tile.AddComponent<BoxCollider2D>();
		Button levelButton = tile.AddComponent<Button>();
		levelButton.level = true;
		levelButton.textColorDefault = Color.white;
		levelButton.textColorSelected = Color.yellow;
		GameObject number = text("levelNum", prefabs.transform.position, string.Empty, prefabs).gameObject;
		number.AddComponent<MeshRenderer>();
		GameObject locked = make("lockedGo", prefabs.transform.position, prefabs);
		sprite(locked, "locked");
		levelMenu levelGrid = make("levelMenu", levels.position).AddComponent<levelMenu>();
		levelGrid.levelBG = tile;
		levelGrid.levelNum = number;
		levelGrid.lockedGo = locked;
		levelGrid.startPosition = levels;
		levelGrid.row = 3;
		levelGrid.column = 3;
		back("backLevels", view(levels, 0.07f, 0.9f), main, menuButtons);
	}

	/// <summary>A menu of the round, inactive, holding a button back to the menus.</summary>
	static GameObject roundMenu(string name, string title, string buttonName)
	{
		// At z -2 the menu is nearer the camera than the board at z 0 and the cells at z 3, so
		// Physics2D.Raycast, which keeps the lowest z, picks this button where colliders overlap.
		GameObject menu = make(name, new Vector3(6, 3, -2));
		text(name + "Title", new Vector3(6, 3.2f, -2), title, menu);
		GameObject toMenus = make(buttonName, new Vector3(6, 1.8f, -2), 4, 1.2f, menu);
		sprite(toMenus, null);
		toMenus.AddComponent<BoxCollider2D>();
		toMenus.AddComponent<menuButton>();
		TouchButton look = toMenus.AddComponent<TouchButton>();
		look.normal = new Sprite("menu");
		look.clicked = new Sprite("menu pressed");
		// Deactivated only after its children are built, so the whole menu stays hidden until
		// something activates it.
		menu.SetActive(false);
		return menu;
	}

	static GameObject[] plain(string name)
	{
		GameObject[] made = new GameObject[12];
		// Twelve objects named with a suffix from 0 to 11, placed at x -100, outside the view.
		for (int i = 0; i < 12; i++) made[i] = make(name + i, new Vector3(-100, 0, 0));
		return made;
	}

	/// <summary>A round; the first-run tutorial is the same scene without the pause, with the hand and its pointer.</summary>
	static void gameWorld(bool firstTime)
	{
		camera(new Vector3(0, 0, -10));
		// Here main is the camera's own transform, so view() maps straight from the camera's
		// viewport.
		Transform main = mainCamera.transform;
		GameObject backdrop = make("background", Vector3.zero);
		sprite(backdrop, null);
		background fit = backdrop.AddComponent<background>();
		fit.units = 10;
		fit.depth = 20;
		finalGame tint = backdrop.AddComponent<finalGame>();
		tint.normalColor = Color.white;
		tint.finalColor = Color.yellow;
		make("board", Vector3.zero);
		GameObject cell = make("cell", new Vector3(100, 0, 3));
		sprite(cell, null);
		cell.AddComponent<BoxCollider2D>();
		cell.AddComponent<cellTrigger>();
		make("originCoord", Vector3.zero);
		make("topCoord", Vector3.zero);
		text("helpText", Vector3.zero, string.Empty);
		make("hint board", Vector3.zero);
		GameObject clock = text("timer", Vector3.zero, string.Empty).gameObject;
		clock.AddComponent<timer>();
		make("Logo", Vector3.zero);
		GameObject animation = make("Animation", Vector3.zero);
		// When the bool "win" turns true, the Animator sends "menu" to this object after 2 seconds
		// of enabled time, and testAnimation.menu receives it.
		animation.AddComponent<Animator>().AddEndEvent("win", 2, "menu");
		animation.AddComponent<testAnimation>();
		make("boardParent", Vector3.zero);
		GameObject letterBoard = make("letterBoard", new Vector3(100, 10, 0));
		letterBoard.AddComponent<Animator>();
		letterBoard.AddComponent<AudioSource>().clip = new AudioClip("letter");
		letterBoard.AddComponent<letterAnim>();
		text("letterText", letterBoard.transform.position, string.Empty, letterBoard);
		text("letterAns", new Vector3(100, 20, 0), string.Empty);
		make("lineMain", new Vector3(100, 30, 0));
		make("circleHafe1", new Vector3(100, 40, 0));
		// A circle of radius 0.5 scaled by 0.2 has a world radius of 0.1, the size that overlaps
		// cell colliders.
		GameObject tip = make("circleHafe2", new Vector3(100, 50, 0), 0.2f, 0.2f);
		tip.AddComponent<CircleCollider2D>();
		tip.AddComponent<Rigidbody2D>();
		make("mark", new Vector3(100, 60, 0));
		// Three columns of four: i / 4 picks the column and i % 4 the row, so i = 5 stands at
		// (0.74, 0.34).
		for (int i = 0; i < 12; i++) make(i.ToString(), view(main, 0.6f + 0.14f * (i / 4), 0.42f - 0.08f * (i % 4)));
		text("12", view(main, 0.74f, 0.48f), string.Empty);

		// In the tutorial these stay null and reach lineAlg and esc as null.
		GameObject paused = null, completed = null, pauseIcon = null;
		if (!firstTime)
		{
			paused = roundMenu("MenuGamePaused", "Paused", "menuPaused");
			completed = roundMenu("MenuGameCompleted", "Level Complete", "menuCompleted");
			pauseIcon = make("pauseIcon", view(main, 0.95f, 0.92f), 1.5f, 1.5f);
			pauseIcon.tag = "menu";
			sprite(pauseIcon, null);
			pauseIcon.AddComponent<BoxCollider2D>();
			pauseIcon.AddComponent<AudioSource>();
			pauseGame pause = pauseIcon.AddComponent<pauseGame>();
			pause.pauseMenu = paused;
			pause.normal = new Sprite("pause");
			pause.clicked = new Sprite("pause pressed");
			pause.audioClip = click;
			pause.menuBgMusic = menuMusic;
		}

		GameObject game = make("lineAlg", Vector3.zero);
		lineAlg round = game.AddComponent<lineAlg>();
		round.let = game.AddComponent<letters>();
		round.dymTable = game.AddComponent<DynamicTable>();
		round.letterTimer = clock;
		round.pauseIcon = pauseIcon;
		round.MenuGamePaused = paused;
		round.MenuGameCompleted = completed;
		round.circleB = plain("circleB");
		round.circleT = plain("circleT");
		round.lineM = plain("lineM");
		round.playBgMusic = playMusic;
		round.menuBgMusic = menuMusic;
		round.screenAspectTrash = 1.5f;

		esc escape = make("esc", Vector3.zero).AddComponent<esc>();
		escape.pauseMenu = paused;
		escape.pauseIcon = pauseIcon;
		escape.timerGo = clock;
		escape.menuBgMusic = menuMusic;
		escape.playBgMusic = playMusic;

		if (firstTime)
		{
			round.hand = make("hand", new Vector3(100, 70, 0));
			// The hand's sprite starts disabled, so the view does not list it.
			sprite(round.hand, "hand").enabled = false;
			GameObject pointer = make("pointer", new Vector3(100, 80, -2));
			sprite(pointer, "pointer");
			followObj follow = pointer.AddComponent<followObj>();
			// The pointer follows objects named circleT, made by plain above.
			follow.leaderName = "circleT";
			follow.speedMin = 4;
			follow.speedMax = 8;
			// Words of the first puzzle of category "1", difficulty "1": CAT, DOG, BEAR.
			round.tutorialStartPosition = new string[] { "aa", "ca", "bb" };
			// Three direction vectors, one per start position, each a step of 0.1 along x, y or
			// both.
			round.tutorialDirections = new Vector3[] { new Vector3(0.1f, 0, 0), new Vector3(0, 0.1f, 0), new Vector3(0.1f, 0.1f, 0) };
		}
	}
}
