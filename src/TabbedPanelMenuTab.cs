using UnityEngine;

/* One tab of a TabbedPanelMenu: a child of the menu, named after the tab, shown while the tab is
 * selected. */
public class TabbedPanelMenuTab : MonoBehaviour {
}
