/*
 * Picks which time-limited starter pack to offer at the start of a game, at game settlement or for
 * achievements, and shows the matching popup. Each pack property rescans its IAPManager list on
 * every read and returns the first pack available on this platform, inside its date limit and not
 * yet obtained by the player. UpdateStartPack writes the chosen pack and position into the starter
 * pack popup and updates the merchandising button; ShowStartPackPopup calls it and then routes by
 * sku to the helper popup, the game over package popup or the starter pack popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Requirements;
using Utils;

public class StarterPackPopupManager : SingletonBehaviour
{
    /// <summary>
    /// Backing fields only cache the last scan result; every property read recomputes it.
    /// </summary>
    private IAPStarterPackDescription _startGameStarterPackDescription;

    private IAPStarterPackDescription _gameSettlementStarterPackDescription;

    private IAPStarterPackDescription _gameAchievementStarterPackDescription;

    public event Action StarterPackStartEvent;

    public event Action StarterPackSettlementEvent;

    /// <summary>
    /// Returns true when the pack counts as already obtained, so callers skip it. The check depends
    /// on the sku prefix before the first '|'.
    /// </summary>
    private bool getUserOwnsitem(IAPStarterPackDescription iapDescription, DateLimitRequirement limitRequirement)
    {
        bool _limit = true;
        // Role packs count as obtained only when the player owns every item in the pack; a pack
        // with no items counts as obtained.
        if (iapDescription.skuId.Split('|')[0] == "PAY_UNLOCK_ONE_ROLE" || iapDescription.skuId.Split('|')[0] == "PAY_ROLES_GROUP_PACKAGE" || iapDescription.skuId.Split('|')[0] == "PAY_UNLOCK_ROLE_TIME_LIMIT" || iapDescription.skuId.Split('|')[0] == "PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO")
        {
            for (int index = 0; index < iapDescription.itemDescriptions.Count; index++)
            {
                if (!MainController.instance.localPlayer.OwnsItem(iapDescription.itemDescriptions[index].id, 1))
                {
                    _limit = false;
                    break;
                }
            }
        }
        else if (iapDescription.skuId.Split('|')[0] == "PAY_UNLOCK_SUPER_BRADEVIO")
        {
            // This sku counts as obtained when the player owns item 70014.
            if (!MainController.instance.localPlayer.OwnsItem(70014, 1))
            {
                _limit = false;
            }
        }
        else if (iapDescription.skuId.Split('|')[0] == "PAY_BOXFUL_DIAMOND")
        {
            // Diamond packs count as obtained when the DateTime stored under the matching
            // preference key lies strictly between the limit's start and end.
            if (Prefs.GetDateTime("PAY_BOXFUL_DIAMOND3") <= limitRequirement.startDateTime || Prefs.GetDateTime("PAY_BOXFUL_DIAMOND3") >= limitRequirement.endDateTime)
            {
                _limit = false;
            }
        }
        else if (iapDescription.skuId.Split('|')[0] == "PAY_LARGE_BAG_DIAMOND")
        {
            if (Prefs.GetDateTime("PAY_LARGE_BAG_DIAMOND3") <= limitRequirement.startDateTime || Prefs.GetDateTime("PAY_LARGE_BAG_DIAMOND3") >= limitRequirement.endDateTime)
            {
                _limit = false;
            }
        }
        else if (iapDescription.skuId.Split('|')[0] == "PAY_SMALL_BAG_DIAMOND")
        {
            if (Prefs.GetDateTime("PAY_SMALL_BAG_DIAMOND3") <= limitRequirement.startDateTime || Prefs.GetDateTime("PAY_SMALL_BAG_DIAMOND3") >= limitRequirement.endDateTime)
            {
                _limit = false;
            }
        }
        else if (iapDescription.skuId.Split('|')[0] == "PAY_REBIRTH_HELPER_PACKAGE_10")
        {
            // Starts at 5 and may be replaced by a description named PACKAGE_POP_HELPER_MIN; the
            // last such match wins.
            int mHelpSpriteMaxCount = 5;
            List<appScoreDescription> appScore = DescriptionDatabase.FindDescriptions<appScoreDescription>();
            for (int i = 0; i < appScore.Count; i++)
            {
                if (appScore[i].packageName == "PACKAGE_POP_HELPER_MIN")
                {
                    // A failed parse sets the maximum to 0, so the pack then always counts as
                    // obtained.
                    int.TryParse(appScore[i].appScoreUrl.ToString(), out mHelpSpriteMaxCount);
                }
            }
            // E.g. with a maximum of 5, a player holding 3 helper sprites has not obtained it and
            // gets the offer.
            if (MainController.instance.localPlayer.iHelpSpriteCount < mHelpSpriteMaxCount)
            {
                _limit = false;
            }
        }
        else if (!MainController.instance.localPlayer.OwnsItem(iapDescription, 1))
        {
            // Any other sku counts as obtained when the player owns the pack itself.
            _limit = false;
        }
        return _limit;
    }

    /// <summary>
    /// Packs without a date limit are never chosen; when nothing qualifies the result is null. The
    /// settlement property below works the same way on its own list.
    /// </summary>
    public IAPStarterPackDescription startGameStarterPackDescription
    {
        get
        {
            _startGameStarterPackDescription = null;
            for (int index = 0; index < IAPManager.purchaseManager.iapStartGameDescriptions.Count; index++)
            {
                if (IAPManager.purchaseManager.iapStartGameDescriptions[index].IsAvailableOnCurrentPlatform())
                {
                    DateLimitRequirement limitRequirement = IAPManager.purchaseManager.iapStartGameDescriptions[index].requirements.FindRequirement<DateLimitRequirement>();
                    if (limitRequirement != null && (limitRequirement.IsInLimited(DateTime.Now) && !getUserOwnsitem(IAPManager.purchaseManager.iapStartGameDescriptions[index], limitRequirement)))
                    {
                        return _startGameStarterPackDescription = IAPManager.purchaseManager.iapStartGameDescriptions[index];
                    }
                }
            }
            return _startGameStarterPackDescription;
        }
    }

    public IAPStarterPackDescription gameSettlementStarterPackDescription
    {
        get
        {
            _gameSettlementStarterPackDescription = null;
            for (int index = 0; index < IAPManager.purchaseManager.iapGameSettlementDescriptions.Count; index++)
            {
                if (IAPManager.purchaseManager.iapGameSettlementDescriptions[index].IsAvailableOnCurrentPlatform())
                {
                    DateLimitRequirement limitRequirement = IAPManager.purchaseManager.iapGameSettlementDescriptions[index].requirements.FindRequirement<DateLimitRequirement>();
                    if (limitRequirement != null && (limitRequirement.IsInLimited(DateTime.Now) && !getUserOwnsitem(IAPManager.purchaseManager.iapGameSettlementDescriptions[index], limitRequirement)))
                    {
                        return _gameSettlementStarterPackDescription = IAPManager.purchaseManager.iapGameSettlementDescriptions[index];
                    }
                }
            }
            return _gameSettlementStarterPackDescription;
        }
    }

    /// <summary>
    /// Uses the achievement ownership check, so only the three diamond skus can be chosen here.
    /// </summary>
    public IAPStarterPackDescription gameAchievementStarterPackDescription
    {
        get
        {
            _gameAchievementStarterPackDescription = null;
            for (int index = 0; index < IAPManager.purchaseManager.iapAchievementDescriptions.Count; index++)
            {
                if (IAPManager.purchaseManager.iapAchievementDescriptions[index].IsAvailableOnCurrentPlatform())
                {
                    DateLimitRequirement limitRequirement = IAPManager.purchaseManager.iapAchievementDescriptions[index].requirements.FindRequirement<DateLimitRequirement>();
                    if (limitRequirement != null && (limitRequirement.IsInLimited(DateTime.Now) && !getUserOwnAchievement(IAPManager.purchaseManager.iapAchievementDescriptions[index], limitRequirement)))
                    {
                        return _gameAchievementStarterPackDescription = IAPManager.purchaseManager.iapAchievementDescriptions[index];
                    }
                }
            }
            return _gameAchievementStarterPackDescription;
        }
    }

    /// <summary>
    /// Same diamond window checks as getUserOwnsitem; every other sku counts as obtained.
    /// </summary>
    private bool getUserOwnAchievement(IAPStarterPackDescription iapDescription, DateLimitRequirement limitRequirement)
    {
        bool _limit = true;
        if (iapDescription.skuId.Split('|')[0] == "PAY_BOXFUL_DIAMOND")
        {
            if (Prefs.GetDateTime("PAY_BOXFUL_DIAMOND3") <= limitRequirement.startDateTime || Prefs.GetDateTime("PAY_BOXFUL_DIAMOND3") >= limitRequirement.endDateTime)
            {
                _limit = false;
            }
        }
        else if (iapDescription.skuId.Split('|')[0] == "PAY_LARGE_BAG_DIAMOND")
        {
            if (Prefs.GetDateTime("PAY_LARGE_BAG_DIAMOND3") <= limitRequirement.startDateTime || Prefs.GetDateTime("PAY_LARGE_BAG_DIAMOND3") >= limitRequirement.endDateTime)
            {
                _limit = false;
            }
        }
        else if (iapDescription.skuId.Split('|')[0] == "PAY_SMALL_BAG_DIAMOND")
        {
            if (Prefs.GetDateTime("PAY_SMALL_BAG_DIAMOND3") <= limitRequirement.startDateTime || Prefs.GetDateTime("PAY_SMALL_BAG_DIAMOND3") >= limitRequirement.endDateTime)
            {
                _limit = false;
            }
        }
        return _limit;
    }

	private void Awake()
	{
		RegisterInstance();
	}

	public static StarterPackPopupManager instance
	{
		get
		{
			return GetInstance<StarterPackPopupManager>();
		}
	}

    public void UpdateStartPack(StarterPackPopupPos pos)
    {
        // Stored first because the popup's buttons read it to pick their events.
        Menus.instance.starterPackPopup.popupPos = pos;
        if (Menus.instance.starterPackPopup.popupPos == StarterPackPopupPos.SPPP_START)
        {
            Menus.instance.starterPackPopup.starterPackDescription = startGameStarterPackDescription;
        }
        else if (Menus.instance.starterPackPopup.popupPos == StarterPackPopupPos.SPPP_GAMESETTLEMENT)
        {
            Menus.instance.starterPackPopup.starterPackDescription = gameSettlementStarterPackDescription;
        }
        else
        {
            // Positions other than start and settlement also use the start-game pack.
            Menus.instance.starterPackPopup.starterPackDescription = startGameStarterPackDescription;
        }
        // The merchandising button is touched only when it and its head label exist.
        if (Menus.instance.merchandisingStarterPackButton != null && Menus.instance.merchandisingStarterPackButton.headLabel != null)
        {
            if (Menus.instance.starterPackPopup.starterPackDescription != null)
            {
                DateLimitRequirement limitRequirement = Menus.instance.starterPackPopup.starterPackDescription.requirements.FindRequirement<DateLimitRequirement>();
                if (limitRequirement != null)
                {
                    // Starts the button's countdown toward the pack's end time.
                    Menus.instance.merchandisingStarterPackButton.InvokeRefreshLabel(limitRequirement.endDateTime);
                }
            }
            else
            {
                // With no pack to offer, the merchandising button is hidden.
                Menus.instance.merchandisingStarterPackButton.gameObject.SetActive(false);
            }
        }
    }

    public void ShowStartPackPopup(StarterPackPopupPos pos)
	{
		// No popup for the CT package type during first loading, nor while the begin panel is
		// open.
		if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT && AlvaraHelper.firstLoading)
		{
			return;
		}
		if (Menus.instance.beginPanel.gameObject.activeSelf)
		{
			return;
		}
		UpdateStartPack(pos);
		if (Menus.instance.starterPackPopup.starterPackDescription != null)
		{
			// The pay position is set to the end-of-game value for every position.
			AlvaraHelper.payPosition = AlvaraConstants.EVENT_PAY_POSITION_POP_END;
			// These checks, like the ownership checks, use only the part of skuId before '|'.
			if (Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == "PAY_REBIRTH_HELPER_PACKAGE_10")
			{
				// The helper pack shows the help sprite popup after a short delay and skips the
				// starter pack popup.
				StartCoroutine(ShowHelper());
				return;
			}
			if (Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == "PAY_BOXFUL_DIAMOND" || Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == "PAY_LARGE_BAG_DIAMOND" || Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == "PAY_SMALL_BAG_DIAMOND" || Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == "PAY_UNLOCK_SUPER_BRADEVIO" || Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == "PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO")
			{
				// These skus go to the game over package popup and raise no pop event.
				Menus.instance.GameOverPackagePopup.GameoverPackageButton.CoinIAPDescription = Menus.instance.starterPackPopup.starterPackDescription;
				Menus.instance.GameOverPackagePopup.menuBase.Activate();
				return;
			}
			// The popup opens only if the player does not own the pack, but the pop event below is
			// raised either way.
			if (!MainController.instance.localPlayer.OwnsItem(Menus.instance.starterPackPopup.starterPackDescription, 1))
			{
				Menus.instance.starterPackPopup.menuBase.Activate();
			}
            if (pos == StarterPackPopupPos.SPPP_GAMESETTLEMENT)
            {
                GameEventManager.instance.NotifyPopEndGame();
            }
            else if (pos == StarterPackPopupPos.SPPP_START)
            {
                GameEventManager.instance.NotifyPopBeforeGame();
            }
		}
	}

	private IEnumerator ShowHelper()
	{
		// Waits 0.1 seconds before activating the help sprite popup.
		yield return new WaitForSeconds(0.1f);
		Menus.instance.HelpSpritePopup.Activate();
		// Reports the end-of-game pop event whatever position was requested.
		GameEventManager.instance.NotifyPopEndGame();
	}
}
