/*
 * Fills a square grid with two-letter cell names, one letter for the row and one for the column.
 * generateBoardNormal uses plain a-to-z order. generateBoard picks a starting corner at random,
 * different from the one saved last time, and swaps between transposed and plain layout on each
 * call; both choices are saved in PlayerPrefs. All state is static and shared between calls.
 */
using UnityEngine;

public class DynamicBoard : MonoBehaviour {

	/// <summary>
	/// Shared static result array. Each call allocates a new one and returns it.
	/// </summary>
	private static string[,] boardCells;
	private static int x;
	private static int y;
    /// <summary>
    /// Alternates between 0 and 1 across calls through the "lastReverse" pref.
    /// </summary>
    private static int reverse;
    private static int lastReverse;
	
	

	/// <summary>
	/// Four rows of (row start, column start), one per board corner, filled by generateOrder for
	/// the current size.
	/// </summary>
	private static int[,] boardOrder = new int[4, 2];
    private static int addX;
    private static int addY;
    private static int rowStart = 0;
    private static int columnStart = 0;
	/// <summary>
	/// 26 letters, so a size above 26 indexes past the end.
	/// </summary>
	private static string[] letters = new string[]{"a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", 
		"l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z"};
	

    public static string[,] generateBoardNormal(int size)
    {
        boardCells = new string[size, size];
        x = 0;
        y = 0;
        rowStart = 0;
        columnStart = 0;
        addX = 1;
        addY = 1;
        int xPos = rowStart;
        for (x = 0; x < size; x++)
        {
            y = 0;
            int yPos = columnStart;
            for (y = 0; y < size; y++)
            {
                // Cell [x, y] is letter x followed by letter y. For example, size 3 gives [1, 2] =
                // "bc".
                boardCells[x, y] = letters[xPos] + letters[yPos];
                yPos += addY;
            }
            xPos += addX;
        }
        return boardCells;
    }

    public static string[,] generateBoard(int size)
    {
        boardCells = new string[size, size];
        
        generateOrder(size); 
		
	    // The int Random.Range excludes its max, so boardLayout is 0, 1 or 2.
	    int boardLayout= RandomInt.randomNumber(0,3);
		
        //Ensure that same board does not appear twice in a row
        int lastBoardLayout = PlayerPrefs.GetInt("lastBoard", 1);
        // Draws again until the layout differs from the saved one, then saves it. With no saved
        // value, 1 is treated as the last layout.
        while (true)
        {
            if ((boardLayout != lastBoardLayout))
            {
                PlayerPrefs.SetInt("lastBoard", boardLayout);
                break;
            }
            boardLayout = RandomInt.randomNumber(0, 3);
        }
		
       
        lastReverse = PlayerPrefs.GetInt("lastReverse", 1);
		

        // Flips the saved flag, so the transposed and plain layouts alternate.
        if (lastReverse == 1)
         {
             reverse = 0;
             PlayerPrefs.SetInt("lastReverse", reverse);
         }
         else
         {
             reverse = 1;
             PlayerPrefs.SetInt("lastReverse", reverse);
         }
		
        x = 0;
        y = 0;
        
        // Picks the starting corner. A rowStart of size - 1 runs downwards: for size 5 with
        // boardLayout 2, the row letters go e to a and the column letters a to e.
        rowStart = boardOrder[boardLayout, 0];
        columnStart = boardOrder[boardLayout, 1];
        
        // A start at 0 counts up, and a start at size - 1 counts down. For example, size 3 with
        // layout 1 gives row x = 0 as "ac", "ab", "aa".
        if (rowStart == 0)
        {
            addX = 1;
        }
        else
        {
            addX = -1;
        }
        
        if (columnStart == 0)
        {
            addY = 1;
        }
        else
        {
            addY = -1;
        }
        
        int xPos = rowStart;        
        for (x = 0; x < size; x++) 
		{
            y = 0;
            int yPos = columnStart;
            for (y = 0; y < size; y++) 
			{
                // With reverse 0 the same names are written transposed, into [y, x].
                if (reverse == 0)
                {
                    boardCells[y, x] = letters[xPos] + letters[yPos];
                }
                else
                {
                    boardCells[x, y] = letters[xPos] + letters[yPos];
                }
                yPos += addY;
            }
            xPos += addX;
        }
        return boardCells;
    }

    /// <summary>
    /// Must run before a corner is read, since the far corners depend on size.
    /// </summary>
    private static void generateOrder(int size)
    {
        boardOrder[0, 0] = 0;
        boardOrder[0, 1] = 0;

        boardOrder[1, 0] = 0;
        boardOrder[1, 1] = size - 1;

        boardOrder[2, 0] = size - 1;
        boardOrder[2, 1] = 0;

        boardOrder[3, 0] = size - 1;
        boardOrder[3, 1] = size - 1;
    }
	


	
	
}
