/*
 * Friend picker for sending gift requests: lists suggested recipients as selectable entries and
 * sends the stored item to the chosen ones. If friends are not loaded yet it shows a loading
 * animation and waits for the friends-loaded event, showing the connect menu if loading fails. The
 * first refresh happens in Start and later ones on each enable; disabling clears the entries and
 * hides the extra views. Show stores the item id that Send uses later.
 */
using System.Collections.Generic;
using Social;
using UnityEngine;

public class SendRequestsPanel : MenuElement
{
    /// <summary>
    /// Limits passed to GetSuggestedRecipients: 20 app users and 30 non-app users.
    /// </summary>
    private const int AMOUNT_APP_USERS = 20;
    private const int AMOUNT_NON_APP_USERS = 30;

    private SocialPlatformManager socialPlatformManager { get { return MainController.instance.socialPlatformManager; } }
	
    public GameObject askFriendPrefab;
	public GameObject connectToFacebookMenu;
    public GameObject loadingAnimation;
    public GameObject sendGiftsButton;
	
    private int itemId;
    private UIGrid friendGrid;

    private bool started;
    private List<SelectFriendEntry> friendEntries;

	public SendRequestsPanel() {}
	
    void Awake()
    {
        friendGrid = GetComponentInChildren<UIGrid>();
        friendEntries = new List<SelectFriendEntry>();
    }

    void Start()
    {
        Refresh();
        // OnEnable runs before Start on the first enable, so started stays false until Start has
        // refreshed; this avoids a double refresh.
        started = true;
    }

    public void Show(int itemId, MenuBase prevMenu)
    {
        this.itemId = itemId;
        menuBase.Activate(prevMenu, true, false);
    }

    void OnEnable()
	{
        if (started)
        {
            Refresh();
        }
    }

    public void Refresh()
    {
        if (socialPlatformManager.isFriendsLoaded)
        {
            RefreshFriendEntries();
        }
        else
		{
            // Waits for friends to load; removing before adding keeps one handler however often
            // it refreshes while unloaded.
            socialPlatformManager.friendsLoadedEvent -= OnFriendsLoaded;
            socialPlatformManager.friendsLoadedEvent += OnFriendsLoaded;
            sendGiftsButton.SetActive(false);
			loadingAnimation.SetActive(true);
        }
    }

    private void OnFriendsLoaded(bool success)
    {
        if (success)
        {
            RefreshFriendEntries();
        }
        else
        {
           connectToFacebookMenu.SetActive(true);
        }
    }

    private void RefreshFriendEntries()
    {
		loadingAnimation.SetActive(false);
        sendGiftsButton.SetActive(true);
		// Old entries are destroyed immediately and the list cleared before the new entries are
		// created.
		Utils.GameObjectUtils.DestroyAllChildrenImmediate(friendGrid.transform);
        friendEntries.Clear();

        // The gift history is updated before suggestions are requested.
        MainController.instance.localPlayer.giftHistory.Update(DateTimeManager.instance.Now);
        // Suggestions are always for ANY_GIFT, whatever item id Show stored.
        List<GameUser> suggestedFriends = GiftManager.instance.GetSuggestedRecipients(ItemMiscIDs.ANY_GIFT, AMOUNT_APP_USERS, AMOUNT_NON_APP_USERS);
            
        friendEntries = new List<SelectFriendEntry>();
        int itemCounter = 0;
        foreach (GameUser gameUser in suggestedFriends)
        {
			GameObject friendEntryObject = Utils.GameObjectUtils.InstantiateGameObject(askFriendPrefab, friendGrid.transform);
            // Entries are named 0, 1, 2 and so on in suggestion order.
            friendEntryObject.name = itemCounter++.ToString();

            var friendEntry = friendEntryObject.GetComponent<SelectFriendEntry>();
            friendEntry.Init(gameUser);
            friendEntries.Add(friendEntry);
        }
        friendGrid.Reposition();
    }

    public void Send()
    {
        List<string> selectedIds = new List<string>();

        // Only selected entries are sent; with none selected an empty id list is still passed on.
        foreach (SelectFriendEntry friendEntry in friendEntries)
        {
            if (friendEntry.isSelected)
            {
                selectedIds.Add(friendEntry.GetGameUserId());
            }
        }

        GiftManager.instance.SendGift(itemId, selectedIds, OnSend);
    }

    private void OnSend(bool success)
    {
        // The panel goes back only on success; on failure it stays open.
        if (success)
        {
            menuBase.BackToPreviousMenu();
        }
    }

    void OnDisable()
    {
        if (friendGrid != null)
        {
			Utils.GameObjectUtils.DestroyAllChildren(friendGrid.transform);
        }
        friendEntries.Clear();
        connectToFacebookMenu.SetActive(false);
        loadingAnimation.SetActive(false);
        sendGiftsButton.SetActive(false);
    }
}
