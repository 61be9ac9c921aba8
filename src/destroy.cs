/*
 * Sets any attached TextMesh to a random font size from 80 to 119, then destroys the object after
 * second seconds; zero or less keeps it.
 */
using UnityEngine;
using System.Collections;

public class destroy : MonoBehaviour {
	public float second;
	
	// Use this for initialization
	private IEnumerator Start () {
		if (this.GetComponent<TextMesh>() != null) {
			this.GetComponent<TextMesh>().fontSize = Random.Range(80, 120);
		}
		if (second > 0) {
			yield return StartCoroutine(sleep(second));
			destroyGO();
		}
	}

	private IEnumerator sleep(float time){
		yield return new WaitForSeconds(time);
	}

	public void destroyGO() {
		Destroy(this.gameObject);
	}

	public void toMenu() {
		new testAnimation().menu();
	}
}
