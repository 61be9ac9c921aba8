/*
 * After a click released over this object, waits 0.2 seconds, clears the loading and menu flags,
 * then loads "Menus".
 */
using UnityEngine;
using System.Collections;

public class menuButton : MonoBehaviour
{
		
	IEnumerator OnMouseUpAsButton ()
	{
		yield return StartCoroutine (sleep (.2f));
		Button.isLoading = false;
		gameInfo.mainMenu = false;
		gameInfo.finalGame = false;
		Application.LoadLevel("Menus");
	}

	IEnumerator sleep (float time)
	{
		yield return new WaitForSeconds (time);
	}
}
