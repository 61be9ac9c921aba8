/*
 * Menu button that shows a pressed look while held and, when clicked, starts a category game,
 * slides the menu or quick-starts. The static flags isLoading and mouseDown are shared by every
 * button, so one button's loading or press affects how all of them respond. A click runs
 * OnMouseUpAsButton, which waits half a second and then either calls startGame or quickStart (both
 * set loadScene) or moves the slider. Update sees loadScene and starts displayLoading, which shows
 * the loading screen, blocks all buttons and loads the next scene after 2.5 seconds.
 */
using System.Collections;
using UnityEngine;

public class Button : MonoBehaviour
{
    public string titleId;
    public bool isBigIcon = false;
    public bool spriteChange = true;
    public bool textColorChange = false;
    public Color textColorDefault;
    public Color textColorSelected;
    public Sprite defaultSprite;
    public Sprite SelectedSprite;
    public bool rotation = true;
    public float rotationSpeed;
    public static int backPosition = -1;
    public Transform nextPos;
    public bool sceneChange = false;
    public string sceneName;
    public static bool sound = true;
    public bool catagory = false;
    public bool level = false;
    public GameObject loadingScreen;
    public static bool isLoading = false;
    public bool isQuickStart = false;

    private bool loadScene = false;

    public static bool mouseDown = false;
    private int levelCompleted;

    // Use this for initialization
    void Start()
    {
        // Alpha is forced to 1, so colors picked with zero alpha still show on the label.
        textColorDefault.a = 1f;
        textColorSelected.a = 1f;
        if (loadingScreen != null)
        {
            loadingScreen.SetActive(false);
            // Static fields keep their values across scene loads, so a scene with a loading screen
            // clears the flag that the previous load set.
            isLoading = false;
        }
    }

    void OnMouseDown()
    {
        if (isLoading == false)
        {
            mouseDown = true;
            if (spriteChange)
            {
                // Level buttons only take the pressed look when isLevelUnlocked passes; other
                // buttons always do.
                if (level)
                {
                    if (isLevelUnlocked())
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = SelectedSprite;
                        gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorSelected;
                    }
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = SelectedSprite;
                    gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorSelected;
                }
            }

            if (rotation)
            {
                // The spin on press is not gated by the level lock, unlike the smaller spin in
                // OnMouseOver.
                gameObject.rigidbody.AddTorque(Vector3.forward * rotationSpeed);
            }
        }
    }

    void OnMouseUp()
    {
        if (isLoading == false)
        {
            if (spriteChange)
            {
                if (level)
                {
                    if (isLevelUnlocked())
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = defaultSprite;
                        gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorDefault;
                    }
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = defaultSprite;
                    gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorDefault;
                }
            }
            // Releasing clears the shared press flag for all buttons.
            mouseDown = false;
        }
    }

    void OnMouseOver()
    {
        // Unity calls this every frame while the pointer is over the collider, so a press that
        // started on any button and is dragged here highlights this one and keeps adding half the
        // torque each frame.
        if (isLoading == false && mouseDown)
        {
            if (spriteChange)
            {
                if (level)
                {
                    if (isLevelUnlocked())
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = SelectedSprite;
                        gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorSelected;
                    }
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = SelectedSprite;
                    gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorSelected;
                }
            }

            if (rotation)
            {
                if (level)
                {
                    if (isLevelUnlocked())
                    {
                        gameObject.rigidbody.AddTorque(Vector3.forward * rotationSpeed / 2f);
                    }
                }
                else
                {
                    gameObject.rigidbody.AddTorque(Vector3.forward * rotationSpeed / 2f);
                }
            }
        }
    }

    void OnMouseExit()
    {
        // Leaving restores the default look but does not clear mouseDown, so coming back while
        // still held re-highlights the button.
        if (isLoading == false && spriteChange)
        {
            if (level)
            {
                if (isLevelUnlocked())
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = defaultSprite;
                    gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorDefault;
                }
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = defaultSprite;
                gameObject.transform.GetChild(0).GetComponent<TextMesh>().color = textColorDefault;
            }
        }
    }

    private void startGame()
    {
        // The game timer restarts at zero for each new game.
        timer.min = 0f;
        timer.second = 0f;
        PlayerPrefs.SetString("quickLevel", gameObject.name);
        loadScene = true;
    }

    void quickStart()
    {
        // With no saved category this falls back to "1"; if the text is not a number, TryParse
        // leaves currentLevel at 0.
        gameGod.gameCategory = PlayerPrefs.GetString("quickCatagory", "1");
        int.TryParse(gameGod.gameCategory, out gameInfo.currentLevel);
        gameGod.gameDifficalty = settings.getSetting("difficalty");

        timer.min = 0f;
        timer.second = 0f;

        loadScene = true;
    }

    /// <summary>
    /// Because this returns IEnumerator, Unity runs it as a coroutine, and only when the pointer is
    /// released over the same collider it was pressed on.
    /// </summary>
    IEnumerator OnMouseUpAsButton()
    {
        // Clicks are ignored while a swipe is still moving the menu.
        if (isLoading == false && gameInfo.swipMoving == false)
        {
            yield return StartCoroutine(sleep(0.5F));
            esc.escButton = false;
            if (catagory)
            {
                bool btnClick = true;
                if (isBigIcon)
                {
                    // A locked big icon starts nothing and clears finalGame.
                    if (gameInfo.bigIconLocked)
                    {
                        btnClick = false;
                        gameInfo.finalGame = false;
                    }
                    else
                    {
                        gameInfo.finalGame = true;
                    }
                }
                if (btnClick)
                {
                    // The category is saved so a later quickStart can reuse it.
                    PlayerPrefs.SetString("quickCatagory", titleId);
                    gameGod.gameDifficalty = settings.getSetting("difficalty");
                    // The category comes from the object name, while currentLevel is parsed from
                    // titleId.
                    gameGod.gameCategory = gameObject.name;
                    int.TryParse(titleId, out gameInfo.currentLevel);
                    gameGod.make(gameGod.gameDifficalty);
                    startGame();
                }
            }
            else if (nextPos != null)
            {
                if (gameObject.name == "buttonNewGame")
                {
                    // On the first run, New Game starts a game at once; later runs show the
                    // category menu and slide to nextPos.
                    if (PlayerPrefs.GetString("firstTime", "true") == "true")
                    {
                        gameInfo.finalGame = false;
                        quickStart();
                    }
                    else
                    {
                        gameInfo.swip = true;
                        GameObject temp = GameObject.Find("backC");
                        if (temp != null)
                        {
                            temp.GetComponent<screenPosition>().arranged = false;
                        }
                        temp = GameObject.Find("menu2");
                        if (temp != null)
                        {
                            temp.GetComponent<CategoryOrganizer>().visible();
                        }
                        slideMenu.setSlider(nextPos.position);
                    }
                }
                else
                {
                    slideMenu.setSlider(nextPos.position);
                }
            }
            else if (isQuickStart)
            {
                quickStart();
            }
        }
    }

    IEnumerator sleep(float time)
    {
        yield return new WaitForSeconds(time);
    }

    IEnumerator displayLoading()
    {
        // Setting isLoading before the wait blocks every button's handlers during the 2.5 second
        // delay.
        isLoading = true;
        loadingScreen.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        if (PlayerPrefs.GetString("firstTime", "true") == "true")
        {
            Application.LoadLevel("firstTime");
        }
        else
        {
            Application.LoadLevel("gameWorld");
        }
    }

    void Update()
    {
        if (loadScene)
        {
            // The flag is cleared first, so each request starts only one loading coroutine.
            loadScene = false;
            StartCoroutine(displayLoading());
        }
    }

    void FixedUpdate()
    {
    }

    private bool isLevelUnlocked()
    {
        // The progress key joins category and difficulty, and a missing key counts as 1 level
        // completed. For example, with 3 stored, a button named "3" is unlocked and one named "4"
        // is locked.
        levelCompleted = PlayerPrefs.GetInt(gameGod.gameCategory + gameGod.gameDifficalty, 1);
        int temp;
        // A name that is not a number parses as 0, so such a button always counts as unlocked.
        int.TryParse(gameObject.name, out temp);
        if (temp <= levelCompleted)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
