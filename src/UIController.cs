using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// Sits on the root of the menus (the MenuBases are under it).  Tells which menu is active, dims
/// the menus under a popup with the background fade panel, and shows the loading overlay while
/// something is being waited for.
/// </summary>
public class UIController : SingletonBehaviour {
	/// <summary>
	/// Shown behind the active menu when that menu is a popup over other menus.
	/// </summary>
	public GameObject bgFadePanel;

	/// <summary>
	/// Covers the menus while isLoading.
	/// </summary>
	public GameObject loadingOverlay;

	/// <summary>
	/// True between ShowLoadingOverlay and HideLoadingOverlay; menus ignore closing taps
	/// meanwhile.
	/// </summary>
	public bool isLoading = false;

	public static UIController instance {
		get {
			return GetInstance<UIController>();
		}
	}

	private void Awake() {
		RegisterInstance();
	}

	private void OnDestroy() {
		RemoveInstance();
	}

	/// <summary>
	/// The open menu under this controller that was shown last; null when none is open.
	/// </summary>
	public MenuBase GetActiveMenu() {
		MenuBase activeMenu = null;
		foreach (MenuBase menu in GetOpenMenus()) {
			if (activeMenu == null || menu.shownAt > activeMenu.shownAt) {
				activeMenu = menu;
			}
		}
		return activeMenu;
	}

	public void DeactivateMenu(MenuBase menu) {
		menu.Deactivate();
	}

	public void ShowLoadingOverlay() {
		isLoading = true;
		// A scene without an overlay still keeps isLoading.
		if (loadingOverlay != null) {
			loadingOverlay.SetActive(true);
		}
	}

	public void HideLoadingOverlay() {
		isLoading = false;
		if (loadingOverlay != null) {
			loadingOverlay.SetActive(false);
		}
	}

	/// <summary>
	/// Runs after the menus have been opened and closed in Update, so the fade follows the active
	/// menu of this frame: it dims the other open menus under a popup.  A scene without a fade
	/// panel dims nothing.
	/// </summary>
	private void LateUpdate() {
		if (bgFadePanel != null) {
			MenuBase activeMenu = GetActiveMenu();
			bool fade = activeMenu != null && activeMenu.fadesBackground && GetOpenMenus().Count > 1;
			if (bgFadePanel.activeSelf != fade) {
				bgFadePanel.SetActive(fade);
			}
		}
	}

	private List<MenuBase> GetOpenMenus() {
		List<MenuBase> openMenus = new List<MenuBase>();
		foreach (MenuBase menu in GetComponentsInChildren<MenuBase>()) {
			if (menu.gameObject.activeInHierarchy) {
				openMenus.Add(menu);
			}
		}
		return openMenus;
	}
}
