/*
 * Stacks the active children of this transform downward in one column at x 0, optionally ordered
 * by name. Each row uses the grid's cell height unless the child has an OverrideGridCellHeight.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;

/// <summary>
/// Populating and Resorting a uitable after creation was cumbersome. I replaced it
/// with this class
/// </summary>
public class Grid : MonoBehaviour {
	
	public bool sortByName = false;
	public float cellHeight = 100f;
	
	public void Reposition() {
		List<Transform> transforms = new List<Transform>();
		foreach (Transform child in transform) {
			if (child.gameObject.activeSelf) {
				transforms.Add(child);
			}
		}
		if (sortByName) {
			transforms.Sort(SortByName);
		}
		float yPos = 0;
		foreach (Transform child in transforms) {
			if (child.gameObject.activeSelf) {
				Vector3 pos = child.localPosition;
				pos.x = 0;
				pos.y = yPos;
				child.localPosition = pos;
				float height = cellHeight;
				OverrideGridCellHeight overrideGridCellHeight = child.GetComponent<OverrideGridCellHeight>();
				if (overrideGridCellHeight != null) {
					height = overrideGridCellHeight.cellHeight;
				}
				// E.g. heights 100, 60 (override) and 100 place the children at y 0, -100 and
				// -160.
				yPos -= height;
			}
		}
	}
	
	private int SortByName(Transform a, Transform b) {
		// The comparison is by character, so 'Item10' sorts before 'Item2'.
		return string.Compare(a.name, b.name);
	}
}
