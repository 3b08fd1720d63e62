using System.Collections;
using UnityEngine;
using Utils;

/// <summary>
/// One screen or popup of the menus: its GameObject is shown while the menu is active.  A menu
/// remembers the menu it was opened from (prevMenu), which BackToPreviousMenu returns to.
/// </summary>
public class MenuBase : MonoBehaviour {
	/// <summary>
	/// Counts showings, so the menu shown last can be told from the others still open.
	/// </summary>
	private static int showCount = 0;

	/// <summary>
	/// Set in the scene on a menu that is closed when a next menu is opened from it, so going back
	/// from that next menu skips this one (see CoinShopMenu and SupportCharacterMenu).
	/// </summary>
	public bool noBackFromNextMenu = false;

	/// <summary>
	/// The menu to go back to; null when there is none.
	/// </summary>
	public MenuBase prevMenu;

	/// <summary>
	/// When this menu was last shown; the UIController's active menu is the open one shown last.
	/// </summary>
	internal int shownAt = 0;

	/// <summary>
	/// Whether the menus under this one are dimmed while it is the active menu: a menu opened over
	/// another that stays visible is.
	/// </summary>
	internal bool fadesBackground = false;

	/// <summary>
	/// The UIController of the menus this menu belongs to, found on it or its parents; null when
	/// there is none.
	/// </summary>
	public UIController uiController {
		get {
			return GameObjectUtils.FindComponentInSelfAndParent<UIController>(gameObject);
		}
	}

	/// <summary>
	/// A menu shown some other way (set active in the scene, or by SetActive) counts as shown
	/// when it is enabled.
	/// </summary>
	private void OnEnable() {
		shownAt = ++showCount;
	}

	/// <summary>
	/// Shows this menu, remembering prevMenu as the menu to go back to.  With deactivatePrevMenu
	/// the previous menu is hidden while this one is open (a full screen); otherwise it stays
	/// visible under this one (a popup), which dims it unless noBgFade is set.
	/// </summary>
	public void Activate(MenuBase prevMenu = null, bool deactivatePrevMenu = false, bool noBgFade = false) {
		this.prevMenu = prevMenu;
		fadesBackground = !deactivatePrevMenu && !noBgFade;
		if (deactivatePrevMenu && prevMenu != null) {
			prevMenu.Deactivate();
		}
		Show();
	}

	/// <summary>
	/// Opens nextMenu with this menu as the one to go back to; by default this menu is hidden
	/// meanwhile.
	/// </summary>
	public void ActivateNextMenu(MenuBase nextMenu, bool deactivateThisMenu = true, bool noBgFade = false) {
		nextMenu.Activate(this, deactivateThisMenu, noBgFade);
	}

	public void Deactivate() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Closes this menu and shows the menu it was opened from again, which keeps its own previous
	/// menu.
	/// </summary>
	public void BackToPreviousMenu() {
		Deactivate();
		if (prevMenu != null) {
			prevMenu.Show();
		}
	}

	public bool IsActive() {
		return gameObject.activeSelf;
	}

	/// <summary>
	/// For coroutines: yield return StartCoroutine(menu.WaitUntilDeactivated()) waits until the
	/// menu is closed.
	/// </summary>
	public IEnumerator WaitUntilDeactivated() {
		while (IsActive()) {
			yield return null;
		}
	}

	/// <summary>
	/// Shows the menu as the one shown last, also when it is already visible.
	/// </summary>
	private void Show() {
		gameObject.SetActive(true);
		shownAt = ++showCount;
	}
}
