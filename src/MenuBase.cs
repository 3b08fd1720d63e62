using System.Collections;
using UnityEngine;
using Utils;

/* One screen or popup of the menus: its GameObject is shown while the menu is active.  A menu
 * remembers the menu it was opened from (prevMenu), which BackToPreviousMenu returns to. */
public class MenuBase : MonoBehaviour {
	/* Counts showings, so the menu shown last can be told from the others still open. */
	private static int showCount = 0;

	/* Set in the scene on a menu that is closed when a next menu is opened from it, so going back
	 * from that next menu skips this one (see CoinShopMenu and SupportCharacterMenu). */
	public bool noBackFromNextMenu = false;

	/* The menu to go back to; null when there is none. */
	public MenuBase prevMenu;

	/* When this menu was last shown; the UIController's active menu is the open one shown last. */
	internal int shownAt = 0;

	/* Whether the menus under this one are dimmed while it is the active menu: a menu opened over
	 * another that stays visible is. */
	internal bool fadesBackground = false;

	/* The UIController of the menus this menu belongs to, found on it or its parents; null when
	 * there is none. */
	public UIController uiController {
		get {
			return GameObjectUtils.FindComponentInSelfAndParent<UIController>(gameObject);
		}
	}

	/* A menu shown some other way (set active in the scene, or by SetActive) counts as shown
	 * when it is enabled. */
	private void OnEnable() {
		shownAt = ++showCount;
	}

	/* Shows this menu, remembering prevMenu as the menu to go back to.  With deactivatePrevMenu
	 * the previous menu is hidden while this one is open (a full screen); otherwise it stays
	 * visible under this one (a popup), which dims it unless noBgFade is set. */
	public void Activate(MenuBase prevMenu = null, bool deactivatePrevMenu = false, bool noBgFade = false) {
		this.prevMenu = prevMenu;
		fadesBackground = !deactivatePrevMenu && !noBgFade;
		if (deactivatePrevMenu && prevMenu != null) {
			prevMenu.Deactivate();
		}
		Show();
	}

	/* Opens nextMenu with this menu as the one to go back to; by default this menu is hidden
	 * meanwhile. */
	public void ActivateNextMenu(MenuBase nextMenu, bool deactivateThisMenu = true, bool noBgFade = false) {
		nextMenu.Activate(this, deactivateThisMenu, noBgFade);
	}

	public void Deactivate() {
		gameObject.SetActive(false);
	}

	/* Closes this menu and shows the menu it was opened from again, which keeps its own previous
	 * menu. */
	public void BackToPreviousMenu() {
		Deactivate();
		if (prevMenu != null) {
			prevMenu.Show();
		}
	}

	public bool IsActive() {
		return gameObject.activeSelf;
	}

	/* For coroutines: yield return StartCoroutine(menu.WaitUntilDeactivated()) waits until the
	 * menu is closed. */
	public IEnumerator WaitUntilDeactivated() {
		while (IsActive()) {
			yield return null;
		}
	}

	/* Shows the menu as the one shown last, also when it is already visible. */
	private void Show() {
		gameObject.SetActive(true);
		shownAt = ++showCount;
	}
}
