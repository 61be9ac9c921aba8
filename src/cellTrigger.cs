using UnityEngine;

/// <summary>
/// On each board cell: when the line's tip enters the cell, it becomes the drag's end cell.
/// </summary>
public class cellTrigger : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		lineAlg.setCells (this.name);
	}
}
