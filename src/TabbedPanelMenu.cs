using UnityEngine;

/// <summary>
/// A menu whose children with a TabbedPanelMenuTab are tabs; one is shown at a time.
/// </summary>
public class TabbedPanelMenu : MonoBehaviour {
	/// <summary>
	/// Shows the tab named tabName and hides the others.
	/// </summary>
	public void SelectTab(string tabName) {
		foreach (Transform child in transform) {
			if (child.GetComponent<TabbedPanelMenuTab>() != null) {
				child.gameObject.SetActive(child.name == tabName);
			}
		}
	}
}
