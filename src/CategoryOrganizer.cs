/*
 * Builds the category menu: it lays level icons out in a grid from viewport fractions, places one
 * separate stage icon with a lock, and shows or hides them all. Awake reads PlayerPrefs and
 * gameInfo flags to choose a path and sets arranged and final. Start then runs its coroutines one
 * after another, each waiting a frame. When arranged is false, icons stay hidden until Update sees
 * the main camera at startPos and runs ArrangeIcons. isPlayed tints icons by completion, locks or
 * unlocks the stage icon, and writes the played count label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CategoryOrganizer : MonoBehaviour
{

    /// <summary>
    /// Every entry but the last is a grid level icon. The last is the stage icon, placed apart from
    /// the grid, and isPlayed leaves it out of the count.
    /// </summary>
    public GameObject[] categoryIcons;
    /// <summary>
    /// Matched to categoryIcons by index. Arranging indexes it with the icon count, so it needs an
    /// entry for every icon.
    /// </summary>
    public GameObject[] categoryTitle;
    /// <summary>
    /// Must carry a lockCtrl, and a TextMesh on child 1 that isPlayed writes the "played / total"
    /// label into.
    /// </summary>
    public GameObject lockObj;
    /// <summary>
    /// Tint for icons whose level has no recorded completion.
    /// </summary>
    public Color notPlayedColor;
    /// <summary>
    /// The grid fills noOfColumn - 1 columns. The full value only sets the stage icon's x.
    /// </summary>
    public int noOfColumn;
    public int noOfRow;
    /// <summary>
    /// xStart, yStart and the gaps are viewport fractions, where 0 to 1 spans the screen.
    /// </summary>
    public float xStart;
    public float yStart;
    /// <summary>
    /// Passed as the viewport z, so it is the distance in front of the camera at which icons sit.
    /// </summary>
    public float zPosition;
    public float xGap;
    public float yGap;
    /// <summary>
    /// Right offset of the menu container in screen widths. For example, 2.5 on an 800 pixel wide
    /// screen gives 2000.
    /// </summary>
    public float numOfScreen;

    public RectTransform menuContRect;
    public ScrollRect scrollrect;
    public Scrollbar scrollBar;
    public GameObject sun;
    public GameObject lockIcon;
    public GameObject camera2;
    public GameObject menuContainer;
    Vector3 tempPos;
    /// <summary>
    /// Container position restored whenever icons are arranged or shown.
    /// </summary>
    Vector3 originalPos;
    public Transform startPos;
    public Transform settingPos;
    public Vector3 position;
    int playedLevel;
    public GameObject menu1;
    /// <summary>
    /// True once icons have been placed. It decides whether Start arranges them at once and whether
    /// Update arranges them later.
    /// </summary>
    bool arranged;
    /// <summary>
    /// Set only on the load that consumes finalLevel == 1. It adds the scroll-to-end and unlock
    /// animation steps.
    /// </summary>
    bool final;

    /// <summary>
    /// Chooses the entry path before any Start runs. Only the first and second branches set
    /// arranged to true.
    /// </summary>
    void Awake()
    {
        // Start calls invisible() before setOriginalPos, so until then the container's own
        // position stands as the original.
        if (menuContainer != null)
        {
            originalPos = menuContainer.transform.position;
        }
        gameInfo.finalGame = false;
        // A stored 1 is rewritten to 2 here, so the final path runs on this load only.
        if (PlayerPrefs.GetInt("finalLevel", 0) == 1)
        {
            final = true;
            gameInfo.toCategoryMenu = false;
            menu1.SetActive(false);
            
            arranged = true;
            PlayerPrefs.SetInt("finalLevel",2);
        }
        else if (gameInfo.toCategoryMenu)
        {
            menu1.SetActive(false);
            
            arranged = true;
            final = false;
            gameInfo.toCategoryMenu = false;
        }
        else if (gameInfo.toSettingMenu) {
            // This branch leaves arranged false and puts the camera at settingPos, so Update won't
            // arrange the icons until the camera reaches startPos.
            menu1.SetActive(true);
            Camera.main.transform.position = settingPos.position;
            Button.backPosition = 0;
            slideMenu.tempPosOld = settingPos.position;
            slideMenu.tempPosNew = settingPos.position;
            gameInfo.toSettingMenu = false;
        }
        else
        {
            menu1.SetActive(true);
            arranged = false;
        }
        if (gameInfo.mainMenu)
        {
            backgroundMusic.play();
        }
        
    }

    /// <summary>
    /// setLevel and invisible must run before any arranging, because arranging re-enables objects
    /// that invisible turns off.
    /// </summary>
    IEnumerator Start()
    {
        
        

        // Scales relative to a 480 pixel tall screen. For example, at 960 pixels high the scale
        // doubles.
        Vector3 pos = transform.localScale * (Camera.main.pixelHeight / 480f);
        
        transform.localScale = pos;
        
        // Must be set before invisible calls isPlayed, which compares the played count against
        // numberLevel - 1.
        gameInfo.numberLevel = categoryIcons.Length;
        
        
        setLevel();
        //clear all icons and title first.
        invisible();
        if (arranged)
        {
           

            // Each yield return StartCoroutine waits until that step's coroutine ends, so
            // container sizing, saving the position, moving the camera and placing icons happen in
            // that order.
            yield return StartCoroutine(organizeMenuCont());
            yield return StartCoroutine(setOriginalPos());
            //move the menu camera to base.
            yield return StartCoroutine(moveCamera());
            //arrange the menu option.
            yield return StartCoroutine(ArrangeIconsInvisible());
            if (final)
            {
                // Runs after icons are placed and before they are shown, so the view opens
                // scrolled to the end.
                yield return StartCoroutine(moveScrollBar());
            }
            //allow icons to show.
            yield return StartCoroutine(visibleOnly());
            if (final)
            {
                yield return StartCoroutine(unlockAnimation());
            }

        }
        else
        {
            // Only sizes the container and saves its position. Icon placement is left to Update.
            yield return StartCoroutine(organizeMenuCont());
            yield return StartCoroutine(setOriginalPos());
        }
        
    }

    /// <summary>
    /// Initial settings for the objects
    /// </summary>
    public void setObjects()
    {
        // Icon i is looked up by the object named with the digits of i. Title i is looked up by
        // "textCategory" followed by i.
        for (int i = 0; i < categoryIcons.Length; i++)
        {
            categoryIcons[i] = GameObject.Find("" + i);
            categoryTitle[i] = GameObject.Find("textCategory" + i);
        }
    }

    /** Save the original position of the menu container **/
    IEnumerator setOriginalPos()
    {
        // Runs after organizeMenuCont, so the saved position is the one after the container is
        // resized.
        if (menuContainer != null)
        {
            originalPos = menuContainer.transform.position;
        }
        yield return null;
    }

    IEnumerator unlockAnimation()
    {

        // Restarts the animator that invisible turned off.
        lockIcon.GetComponent<Animator>().enabled = true;
        yield return null;
       
        
    }
    //Adjust the icons coordinate in accordance to the screen size.
    IEnumerator organizeMenuCont()
    {
        // Both offsets are zeroed first so the rect fills its parent before the right edge is
        // widened.
        menuContRect.offsetMax =Vector2.zero;
        menuContRect.offsetMin = Vector2.zero;

        float width = Camera.main.pixelWidth;
        float offsetX = width * numOfScreen;
        // A nonzero cached offset wins, so the width worked out on the first load is reused on
        // later loads, even if the screen width has changed since.
        if (gameInfo.menuContainXOffset != 0f)
        {
            offsetX = gameInfo.menuContainXOffset;
        }
        menuContRect.offsetMax = new Vector2(offsetX, menuContRect.offsetMax.y);

        // Caches the applied offset in gameInfo for later loads.
        gameInfo.menuContainXOffset = menuContRect.offsetMax.x;
        
        yield return null;
    }

    IEnumerator moveCamera()
    {
        // Also moves the camera to startPos, which is the position Update compares against.
        Camera.main.transform.position = startPos.position;
        Button.backPosition = 0; //must be reset.
        slideMenu.tempPosOld = startPos.position;
        slideMenu.tempPosNew = startPos.position;
        yield return null;
    }
    //zoom the scroll bar to the end.
    IEnumerator moveScrollBar()
    {
        // Forces a layout pass so the scroll content size is current before the value is set. The
        // pass after makes the new value take effect this frame.
        Canvas.ForceUpdateCanvases();
        scrollBar.value = 1;
        Canvas.ForceUpdateCanvases();
        yield return null;
    }

    /// <summary>
    /// Sets the level by number of category icons.
    /// </summary>
    public void setLevel()
    {
        // Icons without a Button leave a null at their index, so gameInfo.titleId stays
        // index-matched to categoryIcons.
        string[] iconNames = new string[categoryIcons.Length];
        for (int i = 0; i < categoryIcons.Length; i++)
        {
            
            Button button = categoryIcons[i].GetComponent<Button>();
            if (button != null)
            {
                iconNames[i] = button.titleId;
            }
           
        }
        gameInfo.titleId = iconNames;
    }
    /// <summary>
    /// Places icons like ArrangeIcons but keeps every renderer off, so visibleOnly can show them
    /// all at once afterwards.
    /// </summary>
    IEnumerator ArrangeIconsInvisible()
    {
        
        Camera myCamera = Camera.main;
        
        // A zero rotation keeps viewport-to-world results axis-aligned, so the -2 title offset is
        // straight down.
        myCamera.transform.rotation = Quaternion.identity;
        int count = 0;
        if (menuContainer != null)
        {
            menuContainer.transform.position = originalPos;
        }
        //The menu items placement.
        for (int x = 0; x < noOfColumn  - 1; x++)
        {
            // Columns go left to right and rows from the top (noOfRow - 1) down to 0. For example,
            // noOfColumn 4 and noOfRow 3 give 3 columns by 3 rows, or 9 slots.
            for (int y = noOfRow  - 1; y >= 0; y--)
            {
                // Stops at Length - 1, so the last icon is never placed in the grid.
                if (count < (categoryIcons.Length-1))
                {
                    tempPos = myCamera.ViewportToWorldPoint(new Vector3(xStart + xGap * x,
                                                                        yStart + yGap * y,
                                                                        zPosition));
                    categoryIcons[count].SetActive(true);
                    categoryIcons[count].transform.position = tempPos;
                    categoryIcons[count].GetComponent<SpriteRenderer>().enabled = false;
                    // Titles sit 2 world units below their icon.
                    tempPos.y -= 2f;
                    categoryTitle[count].transform.position = tempPos;
                    categoryTitle[count].GetComponent<MeshRenderer>().enabled = false;
                    count++;
                }
            }
        }
        //lock icon for the stage.
        tempPos = myCamera.ViewportToWorldPoint(new Vector3(xStart + xGap * (noOfColumn +.90f),
                                                                        yStart + yGap * (1),
                                                                        zPosition));
        // The icon at count goes noOfColumn + 0.9 gaps to the right, in row 1. For example, xStart
        // 0.1, xGap 0.2 and noOfColumn 4 give viewport x 1.08, past the right edge of the first
        // screen.
        categoryIcons[count].SetActive(true);
        categoryIcons[count].transform.position = tempPos;
        categoryIcons[count].GetComponent<SpriteRenderer>().enabled = false;
        // The stage title keeps the icon's x and z but takes the world y of 9% up the viewport.
        Vector3 screenPointBL = Camera.main.ViewportToWorldPoint(new Vector3(0, .09f, 0));
        Vector3 lockPointBL = tempPos;
        tempPos = new Vector3(lockPointBL.x, screenPointBL.y, lockPointBL.z);
        categoryTitle[count].transform.position = tempPos;
        categoryTitle[count].GetComponent<MeshRenderer>().enabled = false;
        sun.SetActive(true);
        lockIcon.SetActive(true);
        // The lock icon keeps its own x and z and moves to the world y of 91% up the viewport.
        screenPointBL = Camera.main.ViewportToWorldPoint(new Vector3(0, .91f, 0));
        lockPointBL = lockIcon.transform.position;
        lockIcon.transform.position = new Vector3(lockPointBL.x, screenPointBL.y, lockPointBL.z);
        camera2.SetActive(true);
        yield return null;
        // Set only after a one-frame wait.
        arranged = true;



    }

    //Arrange the menu items position.
    IEnumerator ArrangeIcons()
    {
        // Run from Update on the late-arrange path. Icon and title renderers are turned on as they
        // are placed.
        Camera myCamera = Camera.main;
        
        myCamera.transform.rotation = Quaternion.identity;
        int count = 0;
        if (menuContainer != null)
        {
            menuContainer.transform.position = originalPos;
        }
        //The menu items placement.
        for (int x = 0; x < noOfColumn  - 1; x++)
        {
            for (int y = noOfRow  - 1; y >= 0; y--)
            {
                if (count < (categoryIcons.Length-1))
                {
                    tempPos = myCamera.ViewportToWorldPoint(new Vector3(xStart + xGap * x,
                                                                        yStart + yGap * y,
                                                                        zPosition));
                    categoryIcons[count].SetActive(true);
                    categoryIcons[count].transform.position = tempPos;
                    categoryIcons[count].GetComponent<SpriteRenderer>().enabled = true;
                    tempPos.y -= 2f;
                    categoryTitle[count].transform.position = tempPos;
                    categoryTitle[count].GetComponent<MeshRenderer>().enabled = true;
                    count++;
                }
            }
        }
        //lock icon for the stage.
        tempPos = myCamera.ViewportToWorldPoint(new Vector3(xStart + xGap * (noOfColumn +.90f),
                                                                        yStart + yGap * (1),
                                                                        zPosition));
        categoryIcons[count].SetActive(true);
        categoryIcons[count].transform.position = tempPos;
        categoryIcons[count].GetComponent<SpriteRenderer>().enabled = true;
        Vector3 screenPointBL = Camera.main.ViewportToWorldPoint(new Vector3(0, .09f, 0));
        Vector3 lockPointBL = tempPos;
        tempPos = new Vector3(lockPointBL.x, screenPointBL.y, lockPointBL.z);
        categoryTitle[count].transform.position = tempPos;
        categoryTitle[count].GetComponent<MeshRenderer>().enabled = true;
        sun.SetActive(true);
        lockIcon.SetActive(true);
        screenPointBL = Camera.main.ViewportToWorldPoint(new Vector3(0, .91f, 0));
        lockPointBL = lockIcon.transform.position;
        lockIcon.transform.position = new Vector3(lockPointBL.x, screenPointBL.y, lockPointBL.z);
        camera2.SetActive(true);
        yield return null;
        arranged = true;
        
    }
    /// <summary>
    /// Polls every frame. Vector3 == in Unity compares approximately, so the camera only has to
    /// reach startPos within a tiny tolerance.
    /// </summary>
    void Update()
    {
        if (startPos.position == Camera.main.transform.position && !arranged) StartCoroutine(ArrangeIcons());
    }
    IEnumerator movePos(Vector3 pos)
    {
        // Moves this object to pos and then waits one frame.
        transform.position = pos;

        yield return null;
    }
    /// <summary>
    /// Resets every icon and hides it. isPlayed runs first so colours and lock state are current
    /// before anything is shown again.
    /// </summary>
    public void invisible()
    {
        isPlayed();
        lockIcon.GetComponent<Animator>().enabled = false;
        for (int i = 0; i < categoryIcons.Length; i++)
        {
            //make the object invisible first. Then the coroutines 
            //from above will later set them visible one by one.
            categoryIcons[i].GetComponent<SpriteRenderer>().enabled = false;
            // Icons without a resetPosition component skip the reset.
            var _resetPosition = categoryIcons[i].GetComponent<resetPosition>();
            if(_resetPosition!=null)
                _resetPosition.reset();
            categoryIcons[i].SetActive(false);
            // Titles are only touched up to the shorter array's length.
            if (i < categoryTitle.Length)
            {
                categoryTitle[i].GetComponent<MeshRenderer>().enabled = false;
            }
        }
        // Before setOriginalPos runs, originalPos is the position Awake found.
        if (menuContainer != null && arranged)
        {
            // Skipped when not yet arranged, so the container stays where it is.
            menuContainer.transform.position = originalPos;
        }
        sun.SetActive(false);
        lockIcon.SetActive(false);
        camera2.SetActive(false);
    }
    /// <summary>
    /// Coroutine form of visible without restoring the container position. Sun, lock icon and
    /// second camera are turned on even when arranged is false.
    /// </summary>
    IEnumerator visibleOnly()
    {
        if (arranged)
        {
            for (int i = 0; i < categoryIcons.Length; i++)
            {
                categoryIcons[i].GetComponent<SpriteRenderer>().enabled = true;
                categoryIcons[i].SetActive(true);
                if (i < categoryTitle.Length)
                {
                    categoryTitle[i].GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        sun.SetActive(true);
        lockIcon.SetActive(true);
        camera2.SetActive(true);
        yield return null;
    }
    public void visible()
    {
        // Puts the container back at its saved position before showing, unlike visibleOnly.
        if (menuContainer != null)
        {
            menuContainer.transform.position = originalPos;
        }
        if (arranged)
        {
            for (int i = 0; i < categoryIcons.Length; i++)
            {
                categoryIcons[i].GetComponent<SpriteRenderer>().enabled = true;
                categoryIcons[i].SetActive(true);
                if (i < categoryTitle.Length)
                {
                    categoryTitle[i].GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        sun.SetActive(true);
        lockIcon.SetActive(true);
        camera2.SetActive(true);
    }

    /// <summary>
    /// Colours the level icons by completion and locks or unlocks the final stage.
    /// </summary>
    public void isPlayed()
    {
        // Counts from zero on each call, so repeated calls don't pile up.
        playedLevel = 0;
        // Skips the last icon, which is the stage icon.
        for (int i = 0; i < categoryIcons.Length-1; i++)
        {
            Button button = categoryIcons[i].GetComponent<Button>();
            if (button != null)
            {
                string buttonTitleId = button.titleId;
                int levelComplete = gameInfo.getLevelCompleted(buttonTitleId);
                // Any nonzero completion value counts as played and restores white.
                if (levelComplete == 0)
                {
                    categoryIcons[i].GetComponent<SpriteRenderer>().color = notPlayedColor;
                }
                else
                {
                    categoryIcons[i].GetComponent<SpriteRenderer>().color = Color.white;
                    playedLevel++;
                }
            }
        }
        // For example, with 10 icons numberLevel is 10. Nine played levels unlock the stage, and
        // seven keep it locked.
        if (playedLevel >= gameInfo.numberLevel-1)
        {
            lockObj.GetComponent<lockCtrl>().Unlock();
            gameInfo.bigIconLocked = false;
        }else
        {
            lockObj.GetComponent<lockCtrl>().Lock();
            gameInfo.bigIconLocked = true;
        }
        // For example, with 7 of 9 played the label reads "7 / 9".
        lockObj.transform.GetChild(1).GetComponent<TextMesh>().text = playedLevel + " / " + (gameInfo.numberLevel - 1);
    }
}
