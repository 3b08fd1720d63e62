using UnityEngine;

/// <summary>
/// One tab of a TabbedPanelMenu: a child of the menu, named after the tab, shown while the tab is
/// selected.
/// </summary>
public class TabbedPanelMenuTab : MonoBehaviour {
}
