using UnityEngine;
using Utils;

/// <summary>
/// Base of the scripts on the menus (screens, popups, buttons, entries).  menuBase is the menu the
/// element belongs to and uiController the controller of those menus; both are found on the
/// element or its parents whenever they are read, so they are right for elements that were never
/// active and for entries made and moved under a menu later.  Either is null when there is none.
/// </summary>
public class MenuElement : MonoBehaviour {
	public MenuBase menuBase {
		get {
			return GameObjectUtils.FindComponentInSelfAndParent<MenuBase>(gameObject);
		}
	}

	public UIController uiController {
		get {
			return GameObjectUtils.FindComponentInSelfAndParent<UIController>(gameObject);
		}
	}
}
