/*
 * Displays one support character in the menu grid: its name, icon, level, and a selected or
 * unselected background with a rare variant. Each refresh checks whether the local player owns the
 * helper. Only owned helpers get a level text, an enabled collider and, on click, the select
 * popup.
 */
using UnityEngine;

public class SupportCharacterMenuEntry : MonoBehaviour {
    public SupportCharacterDescription supportCharacterDescription;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public Transform iconContainer;
    public GameObject defaultIcon;
    public GameObject defaultIconRare;
    public GameObject bgUnselected;
    public GameObject bgUnselectedRare;
    public GameObject bgSelected;
    public UISprite bgBlack;
    public UILabel rareLabel;
    public bool selected = false;

    /// <summary>
    /// Null when the player does not own this helper; CanBeClicked depends on it.
    /// </summary>
    private SupportCharacter supportCharacter;

    private void OnEnable() {
    }

    private void OnDisable() {
        Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
    }

    public void SetSupportCharacter(SupportCharacterDescription supportCharacterDescription) {
        this.supportCharacterDescription = supportCharacterDescription;
        RefreshSupportCharacter();
        // Forced so the backgrounds are set even when selected already matches.
        RefreshSelected(true);
    }

    public void RefreshSupportCharacter() {
        supportCharacter = MainController.instance.localPlayer.FindItem(supportCharacterDescription) as SupportCharacter;

        // Old icon children are destroyed before CreateIcon, so repeated refreshes do not stack
        // icons.
        Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
        nameLabel.gameObject.SetActive(true);
        levelLabel.gameObject.SetActive(true);
        defaultIcon.SetActive(false);
        defaultIconRare.SetActive(false);
        rareLabel.gameObject.SetActive(false);

        nameLabel.text = Utils.LocalizationUtils.Get(supportCharacterDescription.name);
        supportCharacterDescription.CreateIcon(iconContainer);
        
        if(CanBeClicked()){
            // Owned helpers set bgBlack's depth to 0; unowned ones keep their existing depth.
            bgBlack.depth = 0;
        }

        if (supportCharacter != null) {
            Utils.LocalizationUtils.SetTempReplacementText("level", supportCharacter.level.ToString());
            levelLabel.text = Utils.LocalizationUtils.Get("LevelAmount");
        }

        collider.enabled = CanBeClicked();
    }

    public void RefreshSelected(bool force = false) {
        bool newSelected = ShouldBeSelected();
        // Without force, the backgrounds change only when the selection changes. Rare helpers
        // toggle bgUnselectedRare and keep bgUnselected off, and common ones do the reverse.
        if (force || selected != newSelected) {
            selected = newSelected;
            bgSelected.SetActive(selected);
            if (supportCharacterDescription.rare)
            {
                bgUnselectedRare.SetActive(!selected);
                bgUnselected.SetActive(false);
            }
            else
            {
                bgUnselected.SetActive(!selected);
                bgUnselectedRare.SetActive(false);
            }
        }
    }

    private bool ShouldBeSelected() {
        return supportCharacterDescription != null && MainController.instance.localPlayer.selectedSupportCharacter == supportCharacterDescription;
    }

    private bool CanBeClicked() {
        return supportCharacter != null;
    }

    void OnClick() {
        if (CanBeClicked()) {
            Menus.instance.supportCharacterSelectPopup.Show(supportCharacter);
        }
    }
}
