/*
 * Holds the board size and word count used across scenes. make sets them from a difficulty code,
 * and any code other than "1" or "2" gives 11 and 12.
 */
using UnityEngine;

public class gameGod : MonoBehaviour {
	public static int tableSize = 7;
	public static int numOfWords = 8;


	public static string gameComponent = string.Empty;
	public static string gameCategory = string.Empty;
	public static string gameDifficalty = string.Empty;

	public static void make(string dif){
		if (dif == "1") {
			tableSize = 7; 
			numOfWords =  8;
		} else if (dif == "2") {
			tableSize = 9;
			numOfWords =  9;
		} else {
			tableSize = 11; 
			numOfWords =  12;
		}
	}
}
