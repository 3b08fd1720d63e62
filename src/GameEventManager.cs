/*
 * Acts as a scene-wide hub for gameplay, purchase and social notifications. Callers invoke a
 * Notify method, which raises the matching C# event through the Fire extension, records analytics
 * through AnalyticsManager, sends a statistic string through AlvaraHelper, or does any mix of
 * these. The component registers itself as the singleton in Awake, where the static instance
 * property finds it, and subscribes to the local player's achievement completions; OnDestroy
 * undoes both. Several notifiers read shared state from MainGame.instance and
 * MainController.instance, and each AnalyticsManager.LogEvent call is preceded by its own
 * AddEventParam calls.
 */
using UnityEngine;
using System.Collections.Generic;
using EventExtension;

/// <summary>
/// Subscribers attach to the events declared below, but only this class can raise them, because C#
/// events can be invoked only inside the declaring type; other code goes through the Notify
/// methods.
/// </summary>
public class GameEventManager : Utils.SingletonBehaviour
{
    /// <summary>
    /// Raised by NotifyPlayerLevelUp before the level statistic is sent and before the level is
    /// read for analytics.
    /// </summary>
    public event System.Action PlayerLevelUpEvent;
    public event System.Action<string> LanguageSelectedEvent;

    public event System.Action<Item.FreeOfferItem, LootReward> FreeOfferClaimedEvent;
    public event System.Action<ItemDescription, string> PromoCodeClaimedEvent;

    public event System.Action GameStartEvent;
    public event System.Action GameOverEvent;
    public event System.Action<int> GiftSentEvent;
    public event System.Action<int> GiftAcceptedEvent;

    /// <summary>
    /// Cash, coin, exp and energy earnings carry the amount with an EarnEventSource and spendings
    /// carry a SpendEventSource, so subscribers can tell where a change came from; TokenEarnedEvent
    /// carries only the amount.
    /// </summary>
    public event System.Action<int, EarnEventSource> CashEarnedEvent;
    public event System.Action<int, SpendEventSource> CashSpentEvent;

    public event System.Action<int, EarnEventSource> CoinEarnedEvent;
    public event System.Action<int, SpendEventSource> CoinSpentEvent;

    public event System.Action<int, EarnEventSource> ExpEarnedEvent;

    public event System.Action<int, EarnEventSource> EnergyEarnedEvent;

    public event System.Action<int> TokenEarnedEvent;

    public event System.Action<List<char>> LettersEarnedEvent;

    public event System.Action<StarPickupDescription> StarPickupEvent;

    public event System.Action<CoinPickupDescription> CoinPickupEvent;
    public event System.Action<int> ComboPickupEvent;
    public event System.Action TokenPickupEvent;
    public event System.Action<char> LetterPickupEvent;
    public event System.Action<Powerups.PowerupDescription> PowerupPickedUpEvent;

    /// <summary>
    /// Carries the ControllerColliderHit given to NotifyScreenSplatter unchanged.
    /// </summary>
    public event System.Action<ControllerColliderHit> ScreenSplatterEvent;

    public event System.Action<Social.GameUser> OvertakeFriendScoreEvent;

    public event System.Action<ChallengeTask, ChallengeItem> ChallengeTaskCompletedAndClaimedEvent;

    public event System.Action<PenguinItem> PenguinLevelledUpEvent;
    public event System.Action<Powerups.PowerupDescription> PowerupUsedEvent;

    /// <summary>
    /// Raised on every energy change; NotifyPenguinEnergyChanged also logs an analytics event when
    /// energy is exactly zero.
    /// </summary>
    public event System.Action<PenguinItem> PenguinEnergyChangedEvent;

    // In app purchases
    public event System.Action<CoinPackDescription> CoinPurchasedEvent;
    public event System.Action<SupportCharacter> PurchasedSupportCharacterEvent;
    public event System.Action<PenguinDescription> PurchasedPenguinEvent;
    public event System.Action<PenguinItem> PurchasedEnergyRefillEvent;
    public event System.Action<Powerups.PowerupDescription> PurchasedBoosterEvent;
    public event System.Action PurchasedIngameExtraLifeEvent;

    public event System.Action TutorialStartedEvent;
    public event System.Action TutorialFinishedEvent;

    /// <summary>
    /// Raised from NotifyIAPPurchased after the pay statistic has been sent and before the
    /// purchase-finished menu is shown.
    /// </summary>
    public event System.Action<IAPDescription> IAPPurchasedEvent;
    /// <summary>
    /// The failure events carry no details; the failure message goes only to the Reason analytics
    /// parameter.
    /// </summary>
    public event System.Action IAPFailedEvent;
    public event System.Action IAPRestoreFailedEvent;

    /// <summary>
    /// Registers this object as the singleton before subscribing, so instance resolves once Awake
    /// has run; the subscription goes through MainController.instance.localPlayer, which must
    /// already exist by this point.
    /// </summary>
    void Awake()
    {
        RegisterInstance();

        MainController.instance.localPlayer.achievementManager.achievementCompleted += NotifyAchievementCompleted;
    }

	/// <summary>
	/// Logs the Game Start analytics event once per component lifetime, when Unity starts it after
	/// Awake.
	/// </summary>
	void Start()
	{
        AnalyticsManager.LogEvent("Game Start");
	}

    /// <summary>
    /// Mirrors Awake: drops the singleton registration and detaches the achievement handler, so a
    /// destroyed manager is no longer called for later achievements.
    /// </summary>
    void OnDestroy()
    {
        RemoveInstance();

        MainController.instance.localPlayer.achievementManager.achievementCompleted -= NotifyAchievementCompleted;
    }

    /// <summary>
    /// Resolves the singleton through GetInstance on every access instead of caching it in this
    /// class.
    /// </summary>
    public static GameEventManager instance
    {
        get { return GetInstance<GameEventManager>(); }
    }


    /// <summary>
    /// Raises GameStartEvent only; the separate Game Start analytics event comes from Start.
    /// </summary>
    public void NotifyGameStart()
    {
        GameStartEvent.Fire();
    }

    /// <summary>
    /// Subscribers run first, then the user level-up statistic is sent, then the local player's
    /// level is read and logged as it stands after the subscribers have run.
    /// </summary>
    public void NotifyPlayerLevelUp()
    {
        PlayerLevelUpEvent.Fire();

        NotifyLevelUpUser();

        AnalyticsManager.AddEventParam("Level", MainController.instance.localPlayer.level.level.ToString());
        AnalyticsManager.LogEvent("Game Level Up");
    }

    public void NotifyLanguageSelected(string langCode)
    {
        LanguageSelectedEvent.Fire(langCode);
    }

    /// <summary>
    /// The coin, cash, exp and token notifiers only raise their events and log no analytics, unlike
    /// NotifyEnergyEarned.
    /// </summary>
    public void NotifyCoinEarned(int amount, EarnEventSource eventSource)
    {
        CoinEarnedEvent.Fire(amount, eventSource);
    }

    public void NotifyCoinSpent(int amount, SpendEventSource eventSource)
    {
        CoinSpentEvent.Fire(amount, eventSource);
    }

    public void NotifyCashEarned(int amount, EarnEventSource eventSource)
    {
        CashEarnedEvent.Fire(amount, eventSource);
    }

    public void NotifyCashSpent(int amount, SpendEventSource eventSource)
    {
        CashSpentEvent.Fire(amount, eventSource);
    }

    public void NotifyExpEarned(int amount, EarnEventSource eventSource)
    {
        ExpEarnedEvent.Fire(amount, eventSource);
    }

    public void NotifyTokenEarned(int amount)
    {
        TokenEarnedEvent.Fire(amount);
    }

    /// <summary>
    /// Logs Energy Earned with the source's Source parameter and the amount bucketed by
    /// AnalyticEventHelper with bounds 1 and 10; eventSource is dereferenced directly, so passing
    /// null throws.
    /// </summary>
    public void NotifyEnergyEarned(int amount, EarnEventSource eventSource)
    {
        EnergyEarnedEvent.Fire(amount, eventSource);

        eventSource.AddAnalyticEventParams();
        AnalyticsManager.AddEventParam("Amount", AnalyticEventHelper.GetValueBucketRange(amount, 1, 10));
        AnalyticsManager.LogEvent("Energy Earned");
    }

    public void NotifyLettersEarned(List<char> letters)
    {
        LettersEarnedEvent.Fire(letters);
    }

    /// <summary>
    /// Raises the event, shows the purchase-finished menu with the reward's name, then logs the
    /// offer's description name; both arguments are dereferenced.
    /// </summary>
    public void NotifyFreeOfferClaimed(Item.FreeOfferItem freeOfferItem, LootReward rewardClaimed)
    {
        FreeOfferClaimedEvent.Fire(freeOfferItem, rewardClaimed);
        Menus.instance.purchaseFinishedMenu.Show(rewardClaimed.GetName());
        AnalyticsManager.AddEventParam("Name", freeOfferItem.description.name);
        AnalyticsManager.LogEvent("Free Offer Claimed");
    }
    /// <summary>
    /// The same source string reaches the subscribers and the Source analytics parameter.
    /// </summary>
    public void NotifyPromoCodeClaimed(ItemDescription claimedItemDescription, string source)
    {
        PromoCodeClaimedEvent.Fire(claimedItemDescription, source);

        AnalyticsManager.AddEventParam("Item Claimed", claimedItemDescription.name);
        AnalyticsManager.AddEventParam("Source", source);
        AnalyticsManager.LogEvent("Promo_Code_Claim_Success"); 
    }

    /// <summary>
    /// A negative requestItemId counts as a sent gift and any other value as a gift request; both
    /// branches log the count under Number and differ only in the event name, while subscribers
    /// receive only the count.
    /// </summary>
    public void NotifyGiftSent(GiftDescription giftItemDescription, int count)
    {
        GiftSentEvent.Fire(count);

        if (giftItemDescription.requestItemId < 0)
        {
            AnalyticsManager.AddEventParam("Number", count.ToString());
            AnalyticsManager.LogEvent("Social_Facebook_Gift_Sent"); 
        }
        else
        {
            AnalyticsManager.AddEventParam("Number", count.ToString());
            AnalyticsManager.LogEvent("Social_Facebook_Gift_Request"); 
        }



    }

    /// <summary>
    /// The description is not read; only the count reaches the subscribers and the analytics event.
    /// </summary>
    public void NotifyGiftAccepted(GiftDescription giftItemDescription, int count)
    {
        GiftAcceptedEvent.Fire(count);

        AnalyticsManager.AddEventParam("Number", count.ToString());
        AnalyticsManager.LogEvent("Social_Facebook_Gift_Accepted"); 
    }

    /// <summary>
    /// Raises the event, sends the shop-exchange statistic built from the pack's name, then logs
    /// Purchased Gold with the pack amount and a fixed Success status.
    /// </summary>
    public void NotifyCoinPurchased(CoinPackDescription coinPackDescription)
    {
        CoinPurchasedEvent.Fire(coinPackDescription);

        NotifyExchangeCoinsFromShop(coinPackDescription.name);
        AnalyticsManager.AddEventParam("Value", coinPackDescription.GetAmount().ToString());
        AnalyticsManager.AddEventParam("Status", "Success");

        AnalyticsManager.LogEvent("Purchased Gold");
    }

    /// <summary>
    /// Order matters here: the pay statistic, event, menu and analytics all run before the store
    /// product lookup, so they happen even when the two revenue reports at the end are skipped.
    /// </summary>
    public void NotifyIAPPurchased(IAPDescription iapDescription, PurchaseReceipt receipt)
    {
        // Sent first because NotifyPaySuccess reads AlvaraHelper.payPosition and then clears it.
        NotifyPaySuccess(iapDescription.skuId);

        IAPPurchasedEvent.Fire(iapDescription);

        // Role-unlock purchases skip the purchase-finished menu; every other description shows it.
        if (iapDescription is IAPRoleUnlockDescription) { }
        else
        {
        Menus.instance.purchaseFinishedMenu.Show(iapDescription);
        }

        // Only the first item description is examined: a cash pack logs its amount with a Diamonds
        // suffix, so 60 becomes "60 Diamonds", and anything else logs its name. Both pass
        // defaultUSD as the second LogEvent argument, and with no item descriptions nothing is
        // logged here.
        if (iapDescription.itemDescriptions.Count > 0)
        {
            CashPackDescription cashPackDescription = iapDescription.itemDescriptions[0] as CashPackDescription;

            if (cashPackDescription != null)
            {
                AnalyticsManager.AddEventParam("Value", cashPackDescription.GetAmount() + " Diamonds");
                AnalyticsManager.AddEventParam("Status", "Success");

                AnalyticsManager.LogEvent("Purchase IAP Diamond", iapDescription.defaultUSD);
            }
            else
            {
                AnalyticsManager.AddEventParam("Name", iapDescription.itemDescriptions[0].name);
                AnalyticsManager.LogEvent("Purchase IAP", iapDescription.defaultUSD);
            }
        }

        // Without a matching store product the method returns here, so neither revenue report
        // below is sent.
        PurchasableProduct purchasableProduct = IAPManager.instance.FindPurchasableProduct(iapDescription.skuId);
        if (purchasableProduct == null)
            return;

        string currencyCode = purchasableProduct.currencyCode;
        float amount = purchasableProduct.price;

        // When the store gives no currency code, falls back to USD and converts defaultUSD by
        // dividing by 100, so 199 becomes 1.99.
        if (string.IsNullOrEmpty(currencyCode))
        {
            currencyCode = "USD";
            amount = iapDescription.defaultUSD / 100.0f;
        }

        // Each report is sent only when its helper's initialized flag is set; the receipt's fields
        // are read only by the first report.
        if (HasOffersAccess.initialized)
            HasOffersAccess.MeasureActionWithRevenue("purchase", amount, currencyCode, receipt.transactionId, purchasableProduct.title, receipt.transactionState, receipt.receiptData, receipt.signature);

        if (FiksuAccess.initialized)
            FiksuAccess.UploadPurchaseEvent(amount, currencyCode);
    }

    /// <summary>
    /// The message becomes the Reason parameter; subscribers get no argument.
    /// </summary>
    public void NotifyIAPFailed(string message)
    {
        IAPFailedEvent.Fire();

        AnalyticsManager.AddEventParam("Reason", message);
        AnalyticsManager.LogEvent("Purchase IAP Failed");
    }

    public void NotifyIAPRestoreFailed(string message)
    {
        IAPRestoreFailedEvent.Fire();

        AnalyticsManager.AddEventParam("Reason", message);
        AnalyticsManager.LogEvent("IAP Restore Failed");
    }

    /// <summary>
    /// Reads the run's statistics from MainGame.instance and sends all of them before GameOverEvent
    /// fires at the very end, so every logged value is the state before any subscriber reacts.
    /// </summary>
    public void NotifyGameOver()
    {
        // selectedPenguin must be set here, while selectedSupportCharacter may be null and is
        // checked below.
        string currentPenguin = MainGame.instance.selectedPenguin.description.name;
        string currentPenguinLevel = MainGame.instance.selectedPenguin.GetCurrentLevelDescription().level.ToString();
        // Distance and coins are floored to whole numbers, so 1234.9 becomes 1234, which
        // getEventDistance maps to EVENT_DISTANCE_1000.
        int distance = Mathf.FloorToInt(MainGame.instance.distance);
        int coinNumber = Mathf.FloorToInt(MainGame.instance.coins);
        // Reports how many rebirth helpers the local player used, appended as text to the
        // statistic name.
        this.NotifyUseRebirthHelperCount(MainController.instance.localPlayer.UsedHelperCount.ToString());


        AlvaraHelper.U3dEventStatistics(getEventDistance(distance));
        AlvaraHelper.U3dEventStatistics(getEventCoins(coinNumber));

        // Exactly one of the shown or hidden statistics is sent, followed by the run's click
        // count.
        if (MainGame.instance.controlButtonShow)
        {
            this.NotifyControlButtonShow();
        }
        else
        {
            this.NotifyControlButtonHidden();
        }

        this.NotifyControlButtonClickCount(MainGame.instance.controlButtonClickCount.ToString());

        // Character and Character Level are added again before each LogEvent rather than shared,
        // so each event gets its own full set; distance is bucketed with bounds 500 and 10000,
        // coins with 50 and 1000.
        AnalyticsManager.AddEventParam("Character", currentPenguin);
        AnalyticsManager.AddEventParam("Distance", AnalyticEventHelper.GetValueBucketRange(distance, 500, 10000));
        AnalyticsManager.AddEventParam("Character Level", currentPenguinLevel);
        AnalyticsManager.LogEvent("GameOver Character Distance");

        AnalyticsManager.AddEventParam("Character", currentPenguin);
        AnalyticsManager.AddEventParam("Coins", AnalyticEventHelper.GetValueBucketRange(coinNumber, 50, 1000));
        AnalyticsManager.AddEventParam("Character Level", currentPenguinLevel);
        AnalyticsManager.LogEvent("GameOver Character Coins");

        // The helper events repeat the penguin's buckets under the support character's name and
        // level, and are skipped when no support character is selected.
        if (MainGame.instance.selectedSupportCharacter != null)
        {
            string currentHelper = MainGame.instance.selectedSupportCharacter.description.name;
            string currentHelperLevel = MainGame.instance.selectedSupportCharacter.level.ToString();

            AnalyticsManager.AddEventParam("Character", currentHelper);
            AnalyticsManager.AddEventParam("Distance", AnalyticEventHelper.GetValueBucketRange(distance, 500, 10000));
            AnalyticsManager.AddEventParam("Character Level", currentHelperLevel);
            AnalyticsManager.LogEvent("GameOver Helper Distance");

            AnalyticsManager.AddEventParam("Character", currentHelper);
            AnalyticsManager.AddEventParam("Coins", AnalyticEventHelper.GetValueBucketRange(coinNumber, 50, 1000));
            AnalyticsManager.AddEventParam("Character Level", currentHelperLevel);
            AnalyticsManager.LogEvent("GameOver Helper Coins");
        }

        GameOverEvent.Fire();
    }

    /// <summary>
    /// From here through NotifyScreenSplatter, the pickup and in-run notifiers only pass their
    /// argument on to subscribers and log nothing.
    /// </summary>
    public void NotifyPowerupUsed(Powerups.PowerupDescription powerupDescription)
    {
        PowerupUsedEvent.Fire(powerupDescription);
    }

    public void NotifyPowerupPickedUp(Powerups.PowerupDescription powerupDescription)
    {
        PowerupPickedUpEvent.Fire(powerupDescription);
    }

    public void NotifyStarPickup(StarPickupDescription starPickupDescription)
    {
        StarPickupEvent.Fire(starPickupDescription);
    }

    public void NotifyComboPickup(int comboCount)
    {
        ComboPickupEvent.Fire(comboCount);
    }

    public void NotifyCoinPickup(CoinPickupDescription coinPickupDescription)
    {
        CoinPickupEvent.Fire(coinPickupDescription);
    }

    public void NotifyTokenPickup()
    {
        TokenPickupEvent.Fire();
    }

    public void NotifyLetterPickup(char letter)
    {
        LetterPickupEvent.Fire(letter);
    }

    public void NotifyOvertakeFriendScore(Social.GameUser gameUser)
    {
        OvertakeFriendScoreEvent.Fire(gameUser);
    }

    public void NotifyScreenSplatter(ControllerColliderHit collision)
    {
        ScreenSplatterEvent.Fire(collision);
    }

    /// <summary>
    /// Registers the coin count as the amount replacement before the GoldAmount text is looked up
    /// for the purchase-finished menu; no event is raised.
    /// </summary>
    public void NotifyCoinsReceivedFromAdProvider(int coins)
    {
        Utils.LocalizationUtils.SetReplacementText("amount", coins.ToString());
        Menus.instance.purchaseFinishedMenu.Show(Utils.LocalizationUtils.Get("GoldAmount"));
    }

    /// <summary>
    /// Only forwards to the info alert menu, with no event or analytics.
    /// </summary>
    public void NotifyShowAlert(string text, string buttonText)
    {
        Menus.instance.infoAlert.Show(text, buttonText);
    }

    public void NotifyItemEarned(ItemDescription itemDescription, int count, EarnEventSource eventSource)
    {
    }

    /// <summary>
    /// Reached through the achievementCompleted subscription made in Awake; the description text,
    /// not the name, goes to NotifyUnlockRoles, which uses it as a localization key.
    /// </summary>
    public void NotifyAchievementCompleted(Achievements.Descriptions.AchievementDescription achievementDescription)
    {
        NotifyUnlockRoles(achievementDescription.description);
        AnalyticsManager.AddEventParam("Name", achievementDescription.name);
        AnalyticsManager.LogEvent("Achievement Unlocked");
    }

    /// <summary>
    /// Every claim raises the event, but only the two description ids checked below log an
    /// analytics event; any other id logs nothing.
    /// </summary>
    public void NotifyChallengeTaskCompletedAndClaimed(ChallengeTask challengeTask, ChallengeItem challengeItem)
    {
        ChallengeTaskCompletedAndClaimedEvent.Fire(challengeTask, challengeItem);

        if (challengeItem.description.id == 120014)
        {
            AnalyticsManager.AddEventParam("Name", challengeTask.description.name);
            AnalyticsManager.LogEvent("Challenge Daily Completed");
        }
        else if (challengeItem.description.id == 120015)
        {
            AnalyticsManager.AddEventParam("Name", challengeTask.description.name);
            AnalyticsManager.LogEvent("Challenge Weekly Completed");
        }
    }

    /// <summary>
    /// Sends the role level-up statistic with the penguin's localized name and current level, then
    /// logs the raw name and level; the level is read after subscribers have run.
    /// </summary>
    public void NotifyPenguinLevelledUp(PenguinItem penguinItem)
    {
        PenguinLevelledUpEvent.Fire(penguinItem);

        NotifyLevelUpRoles(penguinItem.description.name, penguinItem.GetCurrentLevelDescription().level.ToString());

        AnalyticsManager.AddEventParam("Name", penguinItem.description.name);
        AnalyticsManager.AddEventParam("Level", penguinItem.GetCurrentLevelDescription().level.ToString());
        AnalyticsManager.LogEvent("Purchase Penguin Upgrade");
    }

    public void NotifyPurchasedSupportCharacter(SupportCharacter supportCharacter)
    {
        PurchasedSupportCharacterEvent.Fire(supportCharacter);

        AnalyticsManager.AddEventParam("Name", supportCharacter.description.name);
        AnalyticsManager.AddEventParam("Level", supportCharacter.level.ToString());
        AnalyticsManager.LogEvent("Purchase Helper");
    }

    /// <summary>
    /// Logs Hearts Empty on every call made while energy is exactly zero, including repeated calls
    /// at zero.
    /// </summary>
    public void NotifyPenguinEnergyChanged(PenguinItem penguinItem)
    {
        PenguinEnergyChangedEvent.Fire(penguinItem);

        if (penguinItem.energy == 0)
        {
            AnalyticsManager.LogEvent("Hearts Empty");
        }
    }

    public void NotifyPurchasedEnergyRefill(PenguinItem penguinItem)
    {
        PurchasedEnergyRefillEvent.Fire(penguinItem);

        AnalyticsManager.LogEvent("Purchase Hearts Refill");
    }

    /// <summary>
    /// Three booster names, compared exactly and case-sensitively, each add their own purchase
    /// statistic; every name, matched or not, then gets the generic Purchase Booster analytics
    /// event.
    /// </summary>
    public void NotifyPurchasedBooster(Powerups.PowerupDescription powerupDescription)
    {
        PurchasedBoosterEvent.Fire(powerupDescription);

        if (powerupDescription.name == "PowerupNoInkSplatsName")
        {
            this.NotifyWithoutFootprintsSnow();
        }
        else if (powerupDescription.name == "PowerupExtraLifeName")
        {
            this.NotifyRebirthOncemore();
        }
        else if (powerupDescription.name == "PowerupRocket500Name")
        {
            this.NotifyFireArrow();
        }

        AnalyticsManager.AddEventParam("Name", powerupDescription.name);
        AnalyticsManager.LogEvent("Purchase Booster");
    }

    /// <summary>
    /// Reads the selected penguin and extraLifeUsed from MainGame.instance after subscribers have
    /// run, so the logged Number includes any change they made.
    /// </summary>
    public void NotifyPurchasedIngameExtraLife()
    {
        PurchasedIngameExtraLifeEvent.Fire();

        AnalyticsManager.AddEventParam("Character", MainGame.instance.selectedPenguin.description.name);
        AnalyticsManager.AddEventParam("Number", MainGame.instance.extraLifeUsed.ToString());
        AnalyticsManager.AddEventParam("Character Level", MainGame.instance.selectedPenguin.GetCurrentLevelDescription().level.ToString());
        AnalyticsManager.LogEvent("Purchase Penguin Save");
    }

    /// <summary>
    /// Logs the purchased penguin's description name under Character.
    /// </summary>
    public void NotifyPurchasedPenguin(PenguinDescription penguinDescription)
    {
        PurchasedPenguinEvent.Fire(penguinDescription);

        AnalyticsManager.AddEventParam("Character", penguinDescription.name);
        AnalyticsManager.LogEvent("Purchase Penguin New");
    }

    /// <summary>
    /// Logs the day as text such as "Day 3"; no event is raised.
    /// </summary>
    public void NotifyDailyBonusStamped(int dayStamped)
    {
        AnalyticsManager.AddEventParam("Day", "Day " + dayStamped.ToString());
        AnalyticsManager.LogEvent("Daily_Bonus_collect");
    }

    /// <summary>
    /// The share notifiers log only the share type and raise no event.
    /// </summary>
    public void NotifyFacebookShare(string type)
    {
        AnalyticsManager.AddEventParam("Type", type);
        AnalyticsManager.LogEvent("Social_Facebook_Share");
    }

    public void NotifyTwitterShare(string type)
    {
        AnalyticsManager.AddEventParam("Type", type);
        AnalyticsManager.LogEvent("Social_Twitter_Share");
    }

    /// <summary>
    /// The tutorial notifiers raise their event before logging the analytics event.
    /// </summary>
    public void NotifyTutorialStarted()
    {
        TutorialStartedEvent.Fire();

        AnalyticsManager.LogEvent("Tutorial Started");
    }

    public void NotifyTutorialFinished()
    {
        TutorialFinishedEvent.Fire();

        AnalyticsManager.LogEvent("Tutorial Finished");
    }

    /// <summary>
    /// From here to the end, most notifiers only send a statistic string to
    /// AlvaraHelper.U3dEventStatistics, built from an AlvaraConstants entry with any parameter
    /// appended directly, with no separator; none of them raise an event or use AnalyticsManager.
    /// </summary>
    public void NotifyDoubleCash(string message)
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_DOUBLE_CASH + message );
    }

    public void NotifyRestoreItem(string message)
    {   
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_RESTORE_ITEM + message);
    }

    public void NotifyControlButtonClickCount(string message)
    {   
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_CONTROL_BUTTON_CLICK_COUNT + message);
    }

    /// <summary>
    /// NotifyGameOver sends exactly one of this statistic or the hidden one on each call.
    /// </summary>
    public void NotifyControlButtonShow()
    {     
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_CONTROL_BUTTON_SHOW);
    }

    public void NotifyControlButtonHidden()
    {     
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_CONTROL_BUTTON_HIDEN);
    }

    public void NotifyNewPlayerClose()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_NEW_PLAYER_CLOSE);
    }

    public void NotifyNewPlayerDone()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_NEW_PLAYER_DONE);
    }

    public void NotifySeeMovieGetLife()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_SEE_MOVIE_GET_LIFE);
    }

    public void NotifySeeMovieGetDiamond(string message)
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_SEE_MOVIE_GET_DIAMOND + message);
    }

    public void NotifyCodeChange()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_CODE_EXCHANGE);
    }

    public void NotifyCodeChangeSuccess(string message)
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_CODE_EXCHANGE_SUCCESS + message);
    }

    public void NotifyPopPayBeforeGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_POP_PAY_BEFORE_GAME);
    }

    public void NotifyPopPayEndGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_POP_PAY_END_GAME);
    }

    public void NotifyPopCloseBeforeGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_POP_CLOSE_BEFORE_GAME);
    }

    public void NotifyPopCloseEndGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_POP_CLOSE_END_GAME);
    }

    public void NotifyPopBeforeGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_POP_BEFORE_GAME);
    }

    public void NotifyPopEndGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_POP_END_GAME);
    }

    /// <summary>
    /// Uses a literal statistic name instead of an AlvaraConstants entry.
    /// </summary>
    public void NotifyNoMoney()
    {
        AlvaraHelper.U3dEventStatistics("余额不足弹窗");
    }

    public void NotifyDoubleCoinInShop()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_PAY_DOUBLE_COIN_FORM_SHOP);
    }

    public void NotifyOverFlowPackage()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_PAY_OVERFLOW_PACKAGE_FORM_SHOP);
    }

    public void NotifyNewPlayerPackage()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_PAY_NEW_PLAYER_PACKAGE_FORM_SHOP);
    }

    public void NotifyDoubleCoinInGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_DOUBLE_COIN_IN_GAME);
    }

    public void NotifyDoubleCoinGameOver()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_DOUBLE_COIN_GAMEOVER);
    }

    public void NotifyPayNewPlayerPackage()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_PAY_NEW_PLAYER_PACKAGE);
    }

    public void NotifyGetHelperFirst()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GET_HELPER_FIRST);
    }

    public void NotifyGetHelperCount(string count)
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GET_HELPER_COUNT + count);
    }

    public void NotifyGetHelperShare()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GET_HELPER_SHARE);
    }

    public void NotifyUnlockRoleShare()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_UNLOCK_ROSE);
    }

    public void NotifyWeiBoShareSuccess()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_WEIBO_SHARE_SUCCESS);
    }

    public void NotifySelectHelper(string name)
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_SELECT_HELPER+name);
    }

    public void NotifyGotoHelperHome()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GOTO_HELPER_FROM_HOME);
    }

    /// <summary>
    /// Private and called only from NotifyCoinPurchased; puts a literal statistic text before the
    /// coin pack's name.
    /// </summary>
    private void NotifyExchangeCoinsFromShop(string coins)
    {
        AlvaraHelper.U3dEventStatistics("从商城中兑换" + coins);
    }

    /// <summary>
    /// Builds the statistic from the current AlvaraHelper.payPosition, the pay constant and the
    /// product name, then resets payPosition to empty so a later payment does not reuse this
    /// position.
    /// </summary>
    public void NotifyPaySuccess(string productName)
    {
        AlvaraHelper.U3dEventStatistics(AlvaraHelper.payPosition + AlvaraConstants.EVENT_PAY + productName);
        AlvaraHelper.payPosition = string.Empty;
    }

    /// <summary>
    /// The name is a localization key, and its localized text becomes the statistic name.
    /// </summary>
    public void NotifyUnlockRoles(string name)
    {
        string eventName = Utils.LocalizationUtils.Get(name);
        AlvaraHelper.U3dEventStatistics(eventName);
    }

    /// <summary>
    /// Appends the level after a colon, so level "3" gives the localized name followed by ":3".
    /// </summary>
    public void NotifyLevelUpRoles(string name, string level)
    {
        string eventName = Utils.LocalizationUtils.Get(name);
        AlvaraHelper.U3dEventStatistics(eventName + ":" + level);
    }

    public void NotifyLevelUpUser()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_LVEVL_UP_USER);
    }

    public void NotifyUsePowerBradevio()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_FIRE_ARROW);
    }

    public void NotifyFireArrow()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_FIRE_ARROW);
    }

    public void NotifyRebirthOncemore()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_REBIRTH_ONCEMORE);
    }

    public void NotifyWithoutFootprintsSnow()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_WITHOUT_FOOTPRINTS_SNOW);
    }

    public void NotifyDoubleCoinStartGame()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_PAY_DOUBLE_COIN_FORM_HOME);
    }

    //-----------重生小帮手统计事件
    public void NotifyUseRebirthHelperCount(string count)
    {
        // count is appended directly after the constant; NotifyGameOver supplies the local
        // player's UsedHelperCount.
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_USE_REBIRTH_HLPER_COUNT + count);
    }

    public void NotifyHelperRebirth10()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_HLPER_REBIRTH_10);
    }

    public void NotifyHelperRebirth125()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_BUY_HLPER_REBIRTH_125);
    }

    public void NotifyAutoRebirth()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_AUTO_REBIRTH);
    }

    public void NotifyAutoRebirthCancel()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_AUTO_REBIRTH_CANCEL);
    }
    //-----------重生小帮手统计事件


    public void NotifyBackHome()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GAMEOVER_BACK_HOME);
    }

    public void NotifyAgain()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GAMEOVER_AGAIN);
    }


    public void NotifyGotoHelperGameover()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GOTO_HELPER_GAMEOVER);
    }

    public void NotifyGameoverShare()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GAMEOVER_SHARE);
    }

    public void NotifyGameoverShop()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GOTO_SHOP_GAMEOVER);
    }

    public void NotifyPlusShop()
    {
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_GOTO_SHOP_PLUS);
    }

    /// <summary>
    /// Maps a floored distance to a bucket constant, with each range including its lower bound and
    /// excluding its upper bound: 750 gives EVENT_DISTANCE_500 and 5999 gives EVENT_DISTANCE_5000.
    /// Exactly 6000 has its own constant, anything above 6000 gets the UP constant, and anything
    /// below 100, negatives included, returns string.Empty.
    /// </summary>
    private string getEventDistance(int distance)
    {
        string eventName = string.Empty;
        if (distance >= 100 && distance < 200) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_100;
        } 
        else if (distance >= 200 && distance < 500) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_200;
        } 
        else if (distance >= 500 && distance < 800) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_500;
        } 
        else if (distance >= 800 && distance < 1000) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_800;
        } 
        else if (distance >= 1000 && distance < 1500) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_1000;
        } 
        else if (distance >= 1500 && distance < 2000) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_1500;
        } 
        else if (distance >= 2000 && distance < 2500) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_2000;
        } 
        else if (distance >= 2500 && distance < 3000) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_2500;
        } 
        else if (distance >= 3000 && distance < 4000) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_3000;
        } 
        else if (distance >= 4000 && distance < 5000) 
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_4000;
        }
        else if (distance >= 5000 && distance < 6000)
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_5000;
        }
        else if(distance == 6000)
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_6000;
        }
        else if (distance > 6000)
        {
            eventName = AlvaraConstants.EVENT_DISTANCE_6000UP;
        }

        return eventName;
    }

    /// <summary>
    /// Uses the same scheme in steps of 100: 250 gives EVENT_COINS_200, exactly 1000 gives
    /// EVENT_COINS_1000, 1001 and above give the UP constant, and anything below 100 returns
    /// string.Empty.
    /// </summary>
    private string getEventCoins(int coins)
    {
        string eventName = string.Empty;
        if (coins >= 100 && coins < 200) 
        {
            eventName = AlvaraConstants.EVENT_COINS_100;
        } 
        else if (coins >= 200 && coins < 300) 
        {
            eventName = AlvaraConstants.EVENT_COINS_200;
        } 
        else if (coins >= 300 && coins < 400) 
        {
            eventName = AlvaraConstants.EVENT_COINS_300;
        } 
        else if (coins >= 400 && coins < 500) 
        {
            eventName = AlvaraConstants.EVENT_COINS_400;
        } 
        else if (coins >= 500 && coins < 600) 
        {
            eventName = AlvaraConstants.EVENT_COINS_500;
        } 
        else if (coins >= 600 && coins < 700) 
        {
            eventName = AlvaraConstants.EVENT_COINS_600;
        } 
        else if (coins >= 700 && coins < 800) 
        {
            eventName = AlvaraConstants.EVENT_COINS_700;
        } 
        else if (coins >= 800 && coins < 900) 
        {
            eventName = AlvaraConstants.EVENT_COINS_800;
        } 
        else if (coins >= 900 && coins < 1000) 
        {
            eventName = AlvaraConstants.EVENT_COINS_900;
        }
        else if (coins == 1000)
        {
            eventName = AlvaraConstants.EVENT_COINS_1000;
        }
        else if (coins > 1000)
        {
            eventName = AlvaraConstants.EVENT_COINS_1000UP;
        }

        return eventName;
    }

}
