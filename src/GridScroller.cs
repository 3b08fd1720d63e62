using UnityEngine;

/// <summary>
/// Scrolls the draggable panel under this object so an entry of the grid in it comes into view.
/// The grid is a child of the draggable panel, whose view is centred on the panel's position
/// before any scrolling.
/// </summary>
public class GridScroller : MonoBehaviour {
	private bool viewPositionKnown = false;
	private Vector3 viewPosition;

	/// <summary>
	/// An index outside the grid (as -1 for an empty grid) scrolls nothing.
	/// </summary>
	public void ScrollToEntry(int index, Anchor anchor) {
		UIGrid grid = GetComponentInChildren<UIGrid>();
		UIDraggablePanel draggablePanel = GetComponentInChildren<UIDraggablePanel>();
		// A grid that is not in a draggable panel does not scroll.
		if (draggablePanel == null || index < 0 || index >= grid.transform.childCount) {
			return;
		}

		Transform panelTransform = draggablePanel.transform;
		if (!viewPositionKnown) {
			viewPosition = panelTransform.localPosition;
			viewPositionKnown = true;
		}

		// CENTER: the panel is moved along the grid's direction so the entry is where the middle
		// of the view is.
		Vector3 entryPosition = grid.transform.localPosition + grid.transform.GetChild(index).localPosition;
		Vector3 position = panelTransform.localPosition;
		if (grid.arrangement == UIGrid.Arrangement.Horizontal) {
			position.x = viewPosition.x - entryPosition.x;
		} else {
			position.y = viewPosition.y - entryPosition.y;
		}
		panelTransform.localPosition = position;
	}
}
