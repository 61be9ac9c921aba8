/*
 * Builds the game board in world space under the main camera. It gets cell names from
 * DynamicBoard, copies the scene's "cell" object once per grid square, and sizes and places the
 * board background and corner markers. It then places the help text, hint board, timer, logo and
 * animation from viewport fractions. Every scene object is found by name, and the grid is only
 * built when all six needed objects are found.
 */
using UnityEngine;

public class DynamicTable : MonoBehaviour {

	private Vector3 helpBPos;
	private GameObject helpGameObject, backgroundGameObject, boardBgGameObject, helpBgCornerGO;
	private GameObject  cellGameObject, originCoord, topCoord;
	private int tableSize;
	private float scaleFactor;
    private Vector3 helpPosition;
	/// <summary>
	/// Row counter for the grid. It goes up by one after each row.
	/// </summary>
	private int yPosition;
	private Vector3 screenPos;
	private float hintPosY;
	private Vector3 viewPoint;
    private Camera camera;
	private string[,] cells;


    /// <summary>
    /// scaleFac is one cell's world size, and the two xcor/ycor values shift the grid from the
    /// screen's bottom-left corner.
    /// </summary>
    public void createTable(int tableWidthUnit, float scaleFac,
                            float tableXcorStart, float tableYcorStart,
                            float screenAspectTrash)
	{
        
        camera = Camera.main; 
        camera.transform.rotation = Quaternion.identity;
        Vector3 maxPoint = camera.ViewportToWorldPoint(new Vector3(.95f, .93f, 15));
        
        // The grid side length comes from gameGod.
        tableSize = gameGod.tableSize;
        
        scaleFactor = scaleFac;
        
        
        
        // The plain board is used while the "firstTime" pref is missing or still "true". Otherwise
        // a random board is made.
        if (PlayerPrefs.GetString("firstTime", "true") == "true")
        {
            cells = DynamicBoard.generateBoardNormal(tableSize);
        }
        else {
            cells = DynamicBoard.generateBoard(tableSize);
        }
        
        backgroundGameObject = GameObject.Find("background");

        boardBgGameObject = GameObject.Find("board");

        cellGameObject = GameObject.Find("cell");

        originCoord = GameObject.Find("originCoord");

        topCoord = GameObject.Find("topCoord");

        helpGameObject = GameObject.Find("helpText");
        Vector3 topLeftPos = new Vector3(0f,0f,0f);
		if(cellGameObject!=null && originCoord!=null &&
            topCoord!=null && helpGameObject!=null && 
            boardBgGameObject!= null && backgroundGameObject != null)
        {
            
            // Scales the template itself, so every copy below takes the new size.
            cellGameObject.transform.localScale *= scaleFactor;
            
            // Viewport (0, 0) at depth 0.5 is the bottom-left corner of the screen in world space.
            screenPos = camera.ViewportToWorldPoint(
                        new Vector3(0, 0, 0.5f));
            // Adds half a cell, so the positions computed below are cell centres.
            screenPos.x += scaleFactor / 2f + tableXcorStart;
            screenPos.y += scaleFactor / 2f + tableYcorStart;
            //add half units change start pos of X coord.
            hintPosY = screenPos.y;
            for (int i = 0; i < tableSize; i++)
            {
                
                for (int j = 0; j < tableSize; j++)
                {
                    // Row i is stacked upward by yPosition and column j goes right, at z 3.
                    GameObject tempCell = Instantiate(cellGameObject,
                                    new Vector3(screenPos.x + j * scaleFactor,
                                    screenPos.y + yPosition * scaleFactor, 3),
                                    Quaternion.identity) as GameObject;
                    //set letter-letter
                    tempCell.name = cells[i, j];
                    if(j==0 && i== 0)
                    {
                        // Marks the bottom-left cell centre.
                        originCoord.transform.position = new Vector3(
                                           screenPos.x + j * scaleFactor,
                                           screenPos.y + yPosition * scaleFactor,
                                           screenPos.z);
                        // The background spans the whole grid, tableSize * scaleFactor on each
                        // side.
                        boardBgGameObject.transform.localScale = new Vector2(scaleFactor * tableSize, 
                                            scaleFactor * tableSize);
                        // Moved half a cell down-left of the first centre, to the grid's outer
                        // corner, at z 6 behind the cells.
                        boardBgGameObject.transform.position = new Vector3(screenPos.x-scaleFactor/2, 
                                                screenPos.y-scaleFactor/2, 6);     
                        //WHERE THE BOARD STARTS
                        maxPoint.x = screenPos.x - scaleFactor / 2;
                    }
                    else if(j == tableSize-1 && i == tableSize-1)
                    {
                        // Marks the top-right cell centre.
                        topCoord.transform.position = new Vector3(
                                           screenPos.x + j * scaleFactor,
                                           screenPos.y + yPosition * scaleFactor,
                                           screenPos.z);
                    }
                    if(j == 0 && i == (tableSize - 1))
                    {
                        // The top-left cell centre, used below to centre the help text.
                        topLeftPos = new Vector3(screenPos.x + j * scaleFactor,
                                    screenPos.y + yPosition * scaleFactor, 3);
                    }
                }
                
                yPosition++;
            }
            //adjust the end position of the board.
            Vector3 inBetweenBoard = (topCoord.transform.position - topLeftPos) * 0.5f;
            // The midpoint of the top row. For example, with top-left at (-4, 2) and top-right at
            // (0, 2), the help text x is -2.
            inBetweenBoard += topLeftPos;
            // Narrower screens put the help text a little lower, at 91.5% of the height instead of
            // 93%.
            if(camera.aspect < screenAspectTrash)
            {
                inBetweenBoard.y = camera.ViewportToWorldPoint(new Vector3(0f, 0.915f, 0.5f)).y;
            }
            else
            {
                inBetweenBoard.y = camera.ViewportToWorldPoint(new Vector3(0f, 0.93f, 0.5f)).y;
            }
            inBetweenBoard.z += 6.12f;
            helpGameObject.transform.position = inBetweenBoard;
            // Passes the top-right cell centre and the first cell's y.
            adjustHintBoard(topCoord.transform.position, hintPosY);
        }

		
		
	}
    /// <summary>
    /// Sizes the hint board to fit between the grid's right edge and 93% of screen width, then
    /// places the timer, logo and animation at fixed viewport points.
    /// </summary>
    private void adjustHintBoard(Vector3 start, float Ystart)
    {
        Vector3 startPoint = camera.WorldToViewportPoint(start);
        Vector3 endPoint = startPoint;
        // For example, a top-right centre at viewport x 0.5 gives a span from 0.57 to 0.93 and a
        // midpoint of 0.75.
        endPoint.x = 0.93f;
        startPoint.x += 0.07f;
        float mid = (startPoint.x + endPoint.x) / 2;
        
        float length = Vector2.Distance(camera.ViewportToWorldPoint(startPoint),
                        camera.ViewportToWorldPoint(endPoint));
        // The world length of that span divided by 9 becomes the hint board scale.
        float hintScale = length / 9;


        GameObject tempObj = GameObject.Find("hint board");
        tempObj.transform.localScale = new Vector3(hintScale, hintScale);
        // Ystart only feeds this conversion. The y is then replaced with the board background's y.
        Vector3 tempPos = camera.ViewportToWorldPoint(new Vector3(mid,Ystart,0.4f));
        tempPos.x += 0.3f;
        tempPos.y = boardBgGameObject.transform.position.y;
        // Placed 0.5 nearer the camera than the board background.
        tempPos.z = boardBgGameObject.transform.position.z-0.5f;
        tempObj.transform.position =tempPos;



        viewPoint = camera.ViewportToWorldPoint(new Vector3(0.66f,0.55f,0f));
        tempObj = GameObject.Find("timer");
        tempPos.x = viewPoint.x;
        tempPos.y = viewPoint.y;
        // Adds the 0.5 back, so the timer, logo and animation share the board background's z.
        tempPos.z = tempPos.z+0.5f;
        tempObj.transform.position = tempPos;

        viewPoint = camera.ViewportToWorldPoint(new Vector3(0.66f, 0.78f, 0f));
        tempObj = GameObject.Find("Logo");
        tempPos.x = viewPoint.x;
        tempPos.y = viewPoint.y;
        
        tempObj.transform.position = tempPos;

        viewPoint = camera.ViewportToWorldPoint(new Vector3(0.85f, 0.56f, 0f));
        tempObj = GameObject.Find("Animation");
        tempPos.x = viewPoint.x;
        tempPos.y = viewPoint.y;

        tempObj.transform.position = tempPos;
        
    }
}
