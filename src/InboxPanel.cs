/*
 * Inbox screen: shows who sent valid gifts, the combined rewards and requests drawn from the local
 * user's gifts, and sets the two action buttons to match. Refresh runs on every enable and
 * rebuilds both grids from scratch; disabling clears the friend grid. Awake must run before any
 * Refresh, since Refresh uses the cached button labels and the reward grid's starting position.
 * ClaimGifts hands every gift to the gift manager.
 */
using System;
using System.Collections.Generic;
using Social;
using UnityEngine;

public class InboxPanel : MenuElement
{
    public UILabel titleLabel;
    public UILabel infoLabel;
    public UILabel moreLabel;
    public UIGrid friendEntryGrid;
    public UIGrid rewardEntryGrid;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject friendEntryPrefab;
    public GameObject rewardEntryPrefab;
    
    private SocialPlatformManager socialPlatformManager { get { return MainController.instance.socialPlatformManager; } }

    private UILabel leftButtonLabel;
    private UILabel rightButtonLabel;
    /// <summary>
    /// Holds the reward grid's starting position; Refresh offsets from it each time so the shifts
    /// never add up.
    /// </summary>
    private Vector3 gridOriginalPosition;
	
	public InboxPanel() {}
	
    void Awake()
    {
        leftButtonLabel = leftButton.GetComponentInChildren<UILabel>();
        rightButtonLabel = rightButton.GetComponentInChildren<UILabel>();
        gridOriginalPosition = rewardEntryGrid.transform.localPosition;
    }

    public void Show()
    {
        menuBase.ActivateNextMenu(menuBase, true, false);
    }

    void OnEnable()
    {
        Refresh();
    }
    
    void OnDisable()
    {
        if (friendEntryGrid != null)
        {
			Utils.GameObjectUtils.DestroyAllChildren(friendEntryGrid.transform);
        }
    }

    public void Refresh()
    {
		// Old entries are destroyed immediately, so the childCount used for centering below counts
		// only the new entries.
		Utils.GameObjectUtils.DestroyAllChildrenImmediate(friendEntryGrid.transform);
		Utils.GameObjectUtils.DestroyAllChildrenImmediate(rewardEntryGrid.transform);

        int friendCount = 0;

        // Sender ids are tracked so each friend is counted and shown once, however many gifts they
        // sent.
        var senders = new List<string>();
        foreach (Gift gift in socialPlatformManager.localGameUser.gifts)
        {
            if (!GiftManager.instance.IsGiftValid(gift))
            {
                continue;
            }

            if (!senders.Contains(gift.sender.uid))
            {
                AddFriendEntry(gift.sender, friendCount);
                senders.Add(gift.sender.uid);
                friendCount++;
            }
        }

        // Portraits stop at maxPerLine and the rest show as a count, e.g. 9 senders with
        // maxPerLine 6 gives 3 more.
        if (friendCount > friendEntryGrid.maxPerLine)
        {
            Utils.LocalizationUtils.SetTempReplacementText("amount", (friendCount - friendEntryGrid.maxPerLine).ToString());
            moreLabel.text = Utils.LocalizationUtils.Get("PlusAmountMore");
        }
        else
        {
            moreLabel.text = String.Empty;
        }

        // Rewards and requests are built from the full gift list, not from the filtered senders.
        List<LootReward> combinedRewards = GiftManager.instance.GetCombinedRewards(socialPlatformManager.localGameUser.gifts);
        foreach (LootReward combinedReward in combinedRewards)
        {
            AddRewardEntry(combinedReward);
        }

        List<GiftCollection> combinedRequests = GiftManager.instance.GetCombinedRequests(socialPlatformManager.localGameUser.gifts);
        foreach (GiftCollection request in combinedRequests)
        {
            AddRequestEntry(request);
        }
        
        Vector3 gridPosition = gridOriginalPosition;
        // Centers the reward row on its original x, e.g. 3 entries with cellWidth 100 shift left
        // by 100; with no entries the row shifts right by half a cell.
        gridPosition.x -= ((rewardEntryGrid.transform.childCount - 1) * rewardEntryGrid.cellWidth) / 2;
        rewardEntryGrid.transform.localPosition = gridPosition;
        
        SetButtons(combinedRewards.Count, combinedRequests.Count);
        ResetPosition();
    }
    
    private void SetButtons(int rewardCount, int requestCount)
    {
        // With no rewards the buttons ignore or send requests, whether or not there are requests;
        // with rewards only, a single accept button remains; with both, they accept or accept and
        // send.
        if (rewardCount == 0)
        {
            leftButton.SetActive(true);
            leftButtonLabel.text = Utils.LocalizationUtils.Get("IgnoreRequests");
            rightButtonLabel.text = Utils.LocalizationUtils.Get("SendRequests");
        }
        else if (requestCount == 0)
        {
            // The left button is hidden here; the other branches show it again.
            leftButton.SetActive(false);
            rightButtonLabel.text = Utils.LocalizationUtils.Get("AcceptGifts");
        }
        else
        {
            leftButton.SetActive(true);
            leftButtonLabel.text = Utils.LocalizationUtils.Get("AcceptGifts");
            rightButtonLabel.text = Utils.LocalizationUtils.Get("AcceptSend");
        }
    }
    
    private void AddFriendEntry(GameUser sender, int index)
    {
        // Friends past maxPerLine get no portrait; they only count toward the more label.
        if (index < friendEntryGrid.maxPerLine)
        {
			GameObject friendEntryObject = Utils.GameObjectUtils.InstantiateGameObject(friendEntryPrefab, friendEntryGrid.transform);
            friendEntryObject.name = index.ToString();

            PlayerPortrait friendEntry = friendEntryObject.GetComponent<PlayerPortrait>();
            friendEntry.SetGameUser(sender);
		}
    }
    
    private void AddRewardEntry(LootReward reward)
    {
		GameObject rewardEntryObject = Utils.GameObjectUtils.InstantiateGameObject(rewardEntryPrefab, rewardEntryGrid.transform);
        var rewardEntry = rewardEntryObject.GetComponent<RewardEntry>();
        rewardEntry.Init(reward);
    }

    /// <summary>
    /// Requests reuse the reward entry prefab, through the request overload of Init.
    /// </summary>
    private void AddRequestEntry(GiftCollection request)
    {
		GameObject rewardEntryObject = Utils.GameObjectUtils.InstantiateGameObject(rewardEntryPrefab, rewardEntryGrid.transform);
        var rewardEntry = rewardEntryObject.GetComponent<RewardEntry>();
        rewardEntry.Init(request);
    }

    public void ResetPosition()
    {
        friendEntryGrid.Reposition();
        rewardEntryGrid.Reposition();
    }

    public void ClaimGifts(bool isSendEnabled)
    {
        // Every one of the local user's gifts is passed, along with whether to send back.
        GiftManager.instance.ClaimGifts(socialPlatformManager, socialPlatformManager.localGameUser.gifts, isSendEnabled);
    }
}
