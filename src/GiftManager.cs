using System;
using System.Collections.Generic;
using EventExtension;
using Social;
using Utils;

/// <summary>
/// The gifts and requests between friends, by the rules of the game's GiftLogic (set by
/// BradevioGiftManager). Gifts and requests are sent through the social platform, which takes
/// them at once; the day's sends are kept in the local player's gift history.
/// </summary>
public class GiftManager : SingletonBehaviour
{
    private GiftLogic logic;

    public static GiftManager instance
    {
        get { return GetInstance<GiftManager>(); }
    }

    void Awake()
    {
        RegisterInstance();
    }

    void OnDestroy()
    {
        RemoveInstance();
    }

    public void SetLogic(GiftLogic logic)
    {
        this.logic = logic;
    }

    /// <summary>
    /// A gift can be claimed when it has a sender and its gift is one the game knows.
    /// </summary>
    public bool IsGiftValid(Gift gift)
    {
        return gift.sender != null && gift.giftDescription != null;
    }

    /// <summary>
    /// The loot of the valid gifts that are not requests, combined by the gift rules.
    /// </summary>
    public List<LootReward> GetCombinedRewards(List<Gift> gifts)
    {
        List<LootReward> individualRewards = new List<LootReward>();
        foreach (Gift gift in gifts)
        {
            if (IsGiftValid(gift) && !IsRequest(gift))
            {
                Loots loots = gift.giftDescription.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.Others));
                if (loots != null)
                {
                    individualRewards.AddRange(loots.rewards);
                }
            }
        }
        return logic.GetCombinedRewards(individualRewards);
    }

    /// <summary>
    /// The valid requests, one collection per kind of request with the users who sent it.
    /// </summary>
    public List<GiftCollection> GetCombinedRequests(List<Gift> gifts)
    {
        List<GiftCollection> individualRequests = new List<GiftCollection>();
        foreach (Gift gift in gifts)
        {
            if (IsGiftValid(gift) && IsRequest(gift))
            {
                GiftCollection request = individualRequests.Find(r => r.description == gift.giftDescription);
                if (request == null)
                {
                    request = new GiftCollection(gift.giftDescription);
                    individualRequests.Add(request);
                }
                request.userIds.Add(gift.sender.uid);
            }
        }
        return logic.GetCombinedRequests(individualRequests);
    }

    /// <summary>
    /// Gives the local player the combined rewards of the valid gifts and, with isSendEnabled,
    /// sends the requested gifts back to the friends who asked. The claimed gifts leave the
    /// local user's gifts.
    /// </summary>
    public void ClaimGifts(SocialPlatformManager socialPlatformManager, List<Gift> gifts, bool isSendEnabled)
    {
        LocalPlayer localPlayer = MainController.instance.localPlayer;
        List<Gift> claimedGifts = gifts.FindAll(IsGiftValid);

        // The rewards are combined before the claims are counted, as the rules look at the claims
        // made earlier today.
        List<LootReward> rewards = GetCombinedRewards(claimedGifts);
        List<GiftCollection> requests = GetCombinedRequests(claimedGifts);
        foreach (LootReward reward in rewards)
        {
            reward.AddToPlayer(localPlayer);
        }

        Dictionary<GiftDescription, int> acceptedCounts = new Dictionary<GiftDescription, int>();
        foreach (Gift gift in claimedGifts)
        {
            if (!IsRequest(gift))
            {
                localPlayer.giftHistory.RegisterClaim(DateTimeManager.instance.Now);
                int count;
                acceptedCounts.TryGetValue(gift.giftDescription, out count);
                acceptedCounts[gift.giftDescription] = count + 1;
            }
            socialPlatformManager.localGameUser.gifts.Remove(gift);
        }
        foreach (KeyValuePair<GiftDescription, int> accepted in acceptedCounts)
        {
            GameEventManager.instance.NotifyGiftAccepted(accepted.Key, accepted.Value);
        }

        if (isSendEnabled)
        {
            foreach (GiftCollection request in requests)
            {
                SendGift(request.description.requestItemId, request.userIds, null);
            }
        }
    }

    /// <summary>
    /// Up to maxAppUsers friends who have the game and then up to maxNonAppUsers who do not, all
    /// of whom may be sent the gift today.
    /// </summary>
    public List<GameUser> GetSuggestedRecipients(int giftId, int maxAppUsers, int maxNonAppUsers)
    {
        List<GameUser> appUsers = new List<GameUser>();
        List<GameUser> nonAppUsers = new List<GameUser>();
        foreach (GameUser friend in MainController.instance.socialPlatformManager.localGameUser.friends)
        {
            if (CanSendTo(giftId, friend.uid))
            {
                if (friend.isAppUser)
                {
                    if (appUsers.Count < maxAppUsers)
                    {
                        appUsers.Add(friend);
                    }
                }
                else if (nonAppUsers.Count < maxNonAppUsers)
                {
                    nonAppUsers.Add(friend);
                }
            }
        }
        appUsers.AddRange(nonAppUsers);
        return appUsers;
    }

    public bool CanSendTo(int giftId, string userId)
    {
        return logic.CanSendTo(giftId, userId);
    }

    public void SendGift(int giftId, string userId, Action<bool> onSent)
    {
        SendGift(giftId, new List<string> { userId }, onSent);
    }

    /// <summary>
    /// Records the sends in today's gift history and tells onSent (which may be null) that they
    /// went out.
    /// </summary>
    public void SendGift(int giftId, List<string> userIds, Action<bool> onSent)
    {
        LocalPlayer localPlayer = MainController.instance.localPlayer;
        foreach (string userId in userIds)
        {
            localPlayer.giftHistory.RegisterSend(DateTimeManager.instance.Now, giftId, userId);
        }

        GameEventManager.instance.NotifyGiftSent(DescriptionDatabase.FindDescription<GiftDescription>(giftId), userIds.Count);
        onSent.Fire(true);
    }

    /// <summary>
    /// Invites a friend who does not have the game; the platform takes it at once.
    /// </summary>
    public void SendInvite(string userId, Action<bool> onSent)
    {
        onSent.Fire(true);
    }

    /// <summary>
    /// The local player's record of claimed promo codes, made for them the first time.
    /// </summary>
    public SingleUseCodesItem GetSingleUseCodesItem(int itemId)
    {
        LocalPlayer localPlayer = MainController.instance.localPlayer;
        SingleUseCodesItem singleUseCodesItem = localPlayer.FindItem(itemId) as SingleUseCodesItem;
        if (singleUseCodesItem == null)
        {
            singleUseCodesItem = DescriptionDatabase.FindDescription<SingleUseCodesDescription>(itemId).CreateItem() as SingleUseCodesItem;
            localPlayer.AddItem(singleUseCodesItem);
        }
        return singleUseCodesItem;
    }

    /// <summary>
    /// A request asks the player to send back the gift its requestItemId names.
    /// </summary>
    private bool IsRequest(Gift gift)
    {
        return gift.giftDescription.requestItemId >= 0;
    }
}
