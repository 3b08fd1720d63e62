/*
 * Shows details for one owned support character: its name, its level out of max, one line per stat
 * upgrade, select or deselect buttons and its selection model in iconContainer. Show stores the
 * helper before activating the menu, because OnEnable fills everything from it. The select handler
 * makes the helper the local player's selection and sends a notification.
 */
using UnityEngine;

public class SupportCharacterPopup : MenuElement {
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel statsLabel;
    public GameObject downlabel;
    public GameObject selectButton;
    public GameObject deselectButton;
    public Transform iconContainer;

    private SupportCharacter supportCharacter;

    public SupportCharacter SupportCharacter {
        get {
            return supportCharacter;
        }
        set {
			supportCharacter = value;
        }
    }

    private void OnEnable() {
        nameLabel.text = Utils.LocalizationUtils.Get(supportCharacter.supportCharacterDescription.name);
        // The level text reads, for example, 3/5 for level 3 of max 5.
        Utils.LocalizationUtils.SetTempReplacementText("level", supportCharacter.level.ToString()+ "/" + supportCharacter.supportCharacterDescription.maxLevel.ToString());
        levelLabel.text = Utils.LocalizationUtils.Get("LevelAmount");
        // downlabel is hidden only when the level equals 5.
        if (supportCharacter.level == 5) downlabel.SetActive(false); else downlabel.SetActive(true);

        string upgradeText = string.Empty;
        PenguinLevelDescription penguinLevelDescription = supportCharacter.GetCurrentLevelDescription();
        foreach (StatUpgradeDescription statUpgradeDescription in penguinLevelDescription.statUpgrades) {
            string name = Utils.LocalizationUtils.Get(statUpgradeDescription.name);

            string upgrade = statUpgradeDescription.GetUpgradeText();
            Utils.LocalizationUtils.SetTempReplacementText("upgrade", upgrade);
            Utils.LocalizationUtils.SetTempReplacementText("name", name);
            // Each stat adds one NameUpgrade line, filled from the two replacements set just
            // above.
            upgradeText += Utils.LocalizationUtils.Get("NameUpgrade") + "\n";
        }
        statsLabel.text = upgradeText;

        RefreshSelectButtons();

        Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
        if (supportCharacter != null) {
            AddHelper(supportCharacter.supportCharacterDescription);
        }
	}

	void OnDisable() {
        Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
    }

    public void Show(SupportCharacter supportCharacter) {
        this.supportCharacter = supportCharacter;
        menuBase.Activate();
    }

    public void RefreshSelectButtons() {
        // Popups without a deselect button leave both buttons untouched.
        if (deselectButton != null) {
            bool selected = MainController.instance.localPlayer.selectedSupportCharacter == supportCharacter.supportCharacterDescription;
            selectButton.SetActive(!selected);
            deselectButton.SetActive(selected);
        }
    }

    public void OnSelectButtonClicked() {
        MainController.instance.localPlayer.selectedSupportCharacter = supportCharacter.supportCharacterDescription;//选择帮手

        GameEventManager.instance.NotifySelectHelper(supportCharacter.supportCharacterDescription.name);//"select_pet"
    }

    private void AddHelper(SupportCharacterDescription helperDescription) {
        GameObject helperInstance = Utils.GameObjectUtils.InstantiateGameObject(helperDescription.selectionPrefab, iconContainer);
        // The model takes iconContainer's layer on every child, so it renders with its container.
        Utils.GameObjectUtils.SetLayerRecursively(helperInstance.transform, iconContainer.gameObject.layer);
        helperInstance.transform.rotation =  new Quaternion(0,180,0,0);
    }

    public void OnShareButtonClicked() {
        GameEventManager.instance.NotifyFacebookShare("Little Helper");
    }
}
