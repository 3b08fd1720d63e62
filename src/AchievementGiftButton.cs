/*
 * Shows a gift button whose availability comes from the app score description table. The button is
 * enabled only when an entry matches the achievement-gift package name and has URL "0". Even then,
 * its sprite appears only while the starter pack manager holds an achievement starter pack
 * description. Clicking, or waiting half a second after enable, copies that description into the
 * game-over package popup's button and opens the popup.
 */
using UnityEngine;

public class AchievementGiftButton : MonoBehaviour
{
    public GameObject sprite;

    /// <summary>
    /// Set in Start from the table. If no entry matches, it stays false, which keeps the button
    /// hidden and makes clicks do nothing.
    /// </summary>
    bool canClick;
    void Start()
    {
        System.Collections.Generic.List<appScoreDescription> appScore = DescriptionDatabase.FindDescriptions<appScoreDescription>();
        for (int i = 0; i < appScore.Count; i++)
        {
            if (appScore[i].packageName == AlvaraConstants.BUTTON_ACHIEVEMENT_GIFT)
            {
                if (appScore[i].appScoreUrl == "0")
                {
                    canClick = true;
                    sprite.SetActive(true);
                }
                else
                {
                    canClick = false;
                    sprite.SetActive(false);
                }
            }
        }
        RefreshUI();
    }

    public void RefreshUI()
    {
        if (canClick)
        {
            if (StarterPackPopupManager.instance.gameAchievementStarterPackDescription != null)
            {
                sprite.SetActive(true);
            }
            else
            {
                sprite.SetActive(false);
            }

        }
        else
        {
            sprite.SetActive(false);
        }
    }
    void OnEnable()
    {
        // For the CT package type, the automatic popup is skipped while first loading is still
        // true.
        if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT && AlvaraHelper.firstLoading)
        {
            return;
        }
        // Opens the popup automatically 0.5 seconds after enable, under the same checks as a
        // click.
        Invoke("showPackage", 0.5f);
    }
    void OnClick()
    {
        if (Input.touchCount > 1)
        {
            return;
        }
        showPackage();
    }


    void showPackage()
    {
        if (canClick && StarterPackPopupManager.instance.gameAchievementStarterPackDescription != null)
        {
            Menus.instance.GameOverPackagePopup.GameoverPackageButton.CoinIAPDescription = StarterPackPopupManager.instance.gameAchievementStarterPackDescription;
            Menus.instance.GameOverPackagePopup.menuBase.Activate();
        }
    }
}
