/*
 * Returns a random int from min up to, but not including, max.
 */
using UnityEngine;

public class RandomInt {

	public static int randomNumber(int min, int max)
	{
		return Random.Range (min, max);
	}
}
