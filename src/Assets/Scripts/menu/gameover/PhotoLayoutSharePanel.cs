/*
 * Fills a share layout with whichever unlock popup is open (a penguin, an in-app unlock or a
 * support character) and sets the share text that goes with it. LoadScene is the entry point: it
 * blanks the labels, clears every container, picks one popup, and waits for the end of the frame
 * before finishing. The two AddPenguin overloads show the single icon and hide the helper
 * container. AddHelper does the reverse and also fills the two extra labels. Each of the three
 * sets AlvaraHelper.ShareContent from a localized template. Disabling clears the containers again,
 * so spawned icons never outlive the panel.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Assets.Scripts.menu.gameover
{
    class PhotoLayoutSharePanel : MonoBehaviour{

        public GameObject iconObject;
        public UISprite characterIconSprite;
        public Transform helperContainer;
        public UILabel titleLabel;
        public UILabel titleLabe2;
        public UILabel titleLabe3;

        public Camera photoCam;

        void OnEnable()
        {
        }
        public IEnumerator LoadScene()
        {
            // All three labels are blanked so text from an earlier share never carries over; only
            // AddHelper fills the second and third.
            titleLabel.text = " ";
            titleLabe2.text = " ";
            titleLabe3.text = " ";
            EmptyContainers();
            // Only the first active popup is used, checked in this order: character unlock,
            // support character unlocked, support character level-up; if none is active the labels
            // stay blank and the share text is left as it was.
            if (Menus.instance.characterUnlockMenu.gameObject.activeSelf)
            {
                // A penguin description takes precedence over an in-app unlock description.
                if (Menus.instance.characterUnlockMenu.PenguinDescription != null)
                    AddPenguin(Menus.instance.characterUnlockMenu.PenguinDescription);
                else if (Menus.instance.characterUnlockMenu.IapRoleUnlockDescription != null)
                    AddPenguin(Menus.instance.characterUnlockMenu.IapRoleUnlockDescription);
            }
            else if (Menus.instance.supportCharacterUnlockedPopup.gameObject.activeSelf)
                AddHelper(Menus.instance.supportCharacterUnlockedPopup.SupportCharacter);
            else if (Menus.instance.supportCharacterLevelUpPopup.gameObject.activeSelf)
                AddHelper(Menus.instance.supportCharacterLevelUpPopup.SupportCharacter);

            // Yields until the end of the frame, so the caller resumes only after this frame, with
            // its new icon and labels, has been rendered.
            yield return new WaitForEndOfFrame();
        }

        void AddPenguin(PenguinDescription penguinDescription)
        {
            helperContainer.gameObject.SetActive(false);
            iconObject.SetActive(true);

            if (iconObject != null)
            {
                // Earlier icons are destroyed first so only one icon sits under iconObject.
                Utils.GameObjectUtils.DestroyAllChildren(iconObject.transform);
                GameObject penguinIcon = Utils.GameObjectUtils.InstantiateGameObject(penguinDescription.iconPrefab, iconObject.transform);
                if (penguinIcon != null)
                {
                    // The new icon and its children are moved onto the UI layer so they render
                    // with the rest of the UI.
                    Utils.GameObjectUtils.SetLayerRecursively(penguinIcon, MainController.instance.GetUILayer());
                }
            }

            string roleName = Utils.LocalizationUtils.Get(penguinDescription.name);
            
            // The temporary "name" replacement must be set before the Get below so NameUnlocked
            // picks up this role name.
            Utils.LocalizationUtils.SetTempReplacementText("name",roleName);
            titleLabel.text = Utils.LocalizationUtils.Get("NameUnlocked");

            string shareTemplate = Utils.LocalizationUtils.Get("ShareToFriendsUnlockBradevio");
            // The placeholder in the template is replaced by the role name plus "!".
            AlvaraHelper.ShareContent = shareTemplate.Replace(AlvaraConstants.REPLACESTR,roleName+"!");
        }

        void AddPenguin(IAPRoleUnlockDescription unlockDescription)
        {
            helperContainer.gameObject.SetActive(false);
            iconObject.SetActive(true);

            if (iconObject != null)
            {
                Utils.GameObjectUtils.DestroyAllChildren(iconObject.transform);
                GameObject penguinIcon = Utils.GameObjectUtils.InstantiateGameObject(unlockDescription.unlockIcon, iconObject.transform);
                if (penguinIcon != null)
                {
                    Utils.GameObjectUtils.SetLayerRecursively(penguinIcon, MainController.instance.GetUILayer());
                }
            }
            
            // Unlike the penguin overload, the title is the localized unlock tip and the share
            // text uses UnlockedAllBradevio instead of a role name.
            string unlockTip = Utils.LocalizationUtils.Get(unlockDescription.fullUnlockTip);
            
            titleLabel.text = unlockTip;
            string shareTemplate = Utils.LocalizationUtils.Get("ShareToFriendsUnlockBradevio");
            AlvaraHelper.ShareContent = shareTemplate.Replace(AlvaraConstants.REPLACESTR, Utils.LocalizationUtils.Get("UnlockedAllBradevio") + '!');

        }


        void AddHelper(SupportCharacter supportCharacter)
        {
            iconObject.SetActive(false);
            helperContainer.gameObject.SetActive(true);
            // Old helper icons are destroyed before the new one is created inside the container.
            Utils.GameObjectUtils.DestroyAllChildren(helperContainer);

            supportCharacter.description.CreateIcon(helperContainer);

            string content = string.Empty;
            PenguinLevelDescription levelDescription = supportCharacter.GetCurrentLevelDescription();
            // Each stat upgrade of the current level adds one localized line ending in a newline;
            // with no upgrades the third label stays empty.
            foreach (StatUpgradeDescription statUpgrade in levelDescription.statUpgrades)
            {
                string nameText = Utils.LocalizationUtils.Get(statUpgrade.name);
                string upgradeText = statUpgrade.GetUpgradeText();
                // Both replacements are set again before each Get, so every line uses its own
                // stat's name and upgrade text.
                Utils.LocalizationUtils.SetTempReplacementText("upgrade", upgradeText);
                Utils.LocalizationUtils.SetTempReplacementText("name", nameText);
                content = content + Utils.LocalizationUtils.Get("NameUpgrade") + "\n";
            }
            
            titleLabel.text = Utils.LocalizationUtils.Get(supportCharacter.supportCharacterDescription.name);

            // Shows the level as current/max, e.g. level 3 of 5 gives "3/5".
            Utils.LocalizationUtils.SetTempReplacementText("level", supportCharacter.level + "/" + supportCharacter.supportCharacterDescription.maxLevel);
            titleLabe2.text = Utils.LocalizationUtils.Get("LevelAmount");
            titleLabe3.text = content;
        	
            System.Random random = new System.Random();
            // The upper bound of Next is exclusive, so the index is 1, 2 or 3, picking one of
            // three helper share templates.
            int templateIndex = random.Next(1,4);
            string shareTemplate = Utils.LocalizationUtils.Get("ShareToFriendsUnlockHelper"+templateIndex.ToString());
            // The localized helper name, already placed in titleLabel, fills the placeholder.
            AlvaraHelper.ShareContent = shareTemplate.Replace(AlvaraConstants.REPLACESTR,titleLabel.text);
        }

        void OnDisable()
        {
            EmptyContainers();
        }

        /// <summary>
        /// Children are destroyed under the containers and also under the sprite and all three
        /// labels.
        /// </summary>
        void EmptyContainers()
        {
            Utils.GameObjectUtils.DestroyAllChildren(helperContainer);
            Utils.GameObjectUtils.DestroyAllChildren(iconObject.transform);
            Utils.GameObjectUtils.DestroyAllChildren(characterIconSprite.transform);
            Utils.GameObjectUtils.DestroyAllChildren(titleLabel.transform);
            Utils.GameObjectUtils.DestroyAllChildren(titleLabe2.transform);
            Utils.GameObjectUtils.DestroyAllChildren(titleLabe3.transform);
        }
    }
}
