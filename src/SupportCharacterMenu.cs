/*
 * Lists every support character as an entry in a grid that is rebuilt on each enable and destroyed
 * on disable. While shown, it pauses any running game and listens for the local player's selected
 * helper changing, so the selected entry is highlighted and scrolled to the centre. Purchase
 * callbacks show the unlock popup at level 1 and the level-up popup otherwise. Show activates the
 * menu with a corrected previous menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupportCharacterMenu : MenuElement {
    public GameObject supportCharacterEntryPrefab;
    public UIGrid entryGrid;
    public GridScroller gridScroller;
    public BuySupportCharacterMysteryBoxButton BuyButton;

    /// <summary>
    /// Set one frame after Start. Until then OnEnable skips the build, and Start calls OnEnable
    /// itself once.
    /// </summary>
    private bool started = false;
    private List<SupportCharacterMenuEntry> entries;

    private void Awake() {
        gridScroller = GetComponent<GridScroller>();
    }

    private IEnumerator Start() {
        yield return null;
        started = true;
        OnEnable();
    }

    private void OnEnable() {
        if (MainGame.instance != null) {
            MainGame.instance.gamePaused = true;
        }

        if (started) {
            entries = new List<SupportCharacterMenuEntry>();
            int i = 0;
            foreach (SupportCharacterDescription supportCharacterDescription in SupportCharacterDatabase.supportCharacterDescriptions) {
                GameObject entryGameObject = Utils.GameObjectUtils.InstantiateGameObject(supportCharacterEntryPrefab, entryGrid.transform);
				// Entries are named by two-digit index in description order, for example 00, 01
				// and up to 10.
				entryGameObject.name = i++.ToString("D2");
                SupportCharacterMenuEntry entry = entryGameObject.GetComponent<SupportCharacterMenuEntry>();
                entry.SetSupportCharacter(supportCharacterDescription);
                entries.Add(entry);
            }

            entryGrid.Reposition();
            RefreshSelection();

            // Subscribed only after a build, while OnDisable always unsubscribes; removing a
            // handler that was never added does nothing in C#.
            MainController.instance.localPlayer.SelectedSupportCharacterUpdated += OnSelectedSupportCharacterUpdated;
        }
    }

    void OnDisable() {
        if (MainGame.instance != null) {
            MainGame.instance.MenusResumePausedGameCountDown();
        }
        Utils.GameObjectUtils.DestroyAllChildren(entryGrid.transform);
        entries = null;

        MainController.instance.localPlayer.SelectedSupportCharacterUpdated -= OnSelectedSupportCharacterUpdated;
    }

    void OnSelectedSupportCharacterUpdated() {
        RefreshSelection();
    }

    SupportCharacterMenuEntry FindSupportCharacterEntry(SupportCharacterDescription supportCharacterDescription) {
        if (entries != null) {
            foreach (SupportCharacterMenuEntry entry in entries) {
                if (entry.supportCharacterDescription == supportCharacterDescription) {
                    return entry;
                }
            }
        }

        return null;
    }

    public void OnSupportCharacterPurchased(SupportCharacter supportCharacter) {
		if (supportCharacter.level == 1) {
			Menus.instance.supportCharacterUnlockedPopup.Show(supportCharacter);
		} else {
			Menus.instance.supportCharacterLevelUpPopup.Show(supportCharacter);
		}

        // Popups are shown even when the menu is closed, but refreshing an entry needs the built
        // list.
        if (entries == null) {
            return;
        }

	    SupportCharacterMenuEntry entry = FindSupportCharacterEntry(supportCharacter.supportCharacterDescription);
	    entry.RefreshSupportCharacter();
	}

    /// <summary>
    /// Shows the same popups as OnSupportCharacterPurchased but refreshes no entry.
    /// </summary>
    public void OnSupportCharacterPurchasedCodeChange(SupportCharacter supportCharacter) {//神秘商店开出来帮手显示
		if (supportCharacter.level == 1) {
			Menus.instance.supportCharacterUnlockedPopup.Show(supportCharacter);
		} else {
			Menus.instance.supportCharacterLevelUpPopup.Show(supportCharacter);
		}
	}

    private void RefreshSelection() {
        // Requires entries to be built. Each entry re-checks against the player's selected helper,
        // and the selected one is scrolled to the centre.
        for (int i = 0; i < entries.Count; i++) {
            SupportCharacterMenuEntry entry = entries[i];
            entry.RefreshSelected(false);
            if (entry.selected) {
                gridScroller.ScrollToEntry(i, Anchor.CENTER);
            }
        }
    }

    public void Show(MenuBase prevMenu) {
        // A previous menu that cannot be returned to is closed and replaced by its own previous
        // menu. If that turns out to be this menu, its previous menu is used, so back never
        // returns here. An already active menu is left unchanged.
        if (prevMenu != null && prevMenu.noBackFromNextMenu) {
            prevMenu.Deactivate();
            prevMenu = prevMenu.prevMenu;
        }

        if (prevMenu == menuBase) {
            prevMenu = menuBase.prevMenu;
        }

        if (!menuBase.IsActive()) {
            menuBase.Activate(prevMenu, true, false);
        }
    }
}
