/*
 * Gives its object a row height that Grid.Reposition uses instead of the grid's default.
 */
using UnityEngine;

public class OverrideGridCellHeight : MonoBehaviour {
	
	public float cellHeight = 100f;
}
