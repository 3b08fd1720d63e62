/*
 * Tests asking friends for gifts, the once-a-day limit on each friend, and claiming gifts and
 * requests in the inbox, including the coin payout beyond the energy cap. Each test first calls
 * Start. Start launches the game as the host does, installs the Fake platform so there are
 * friends, then builds the Scene objects with host commands. Receive puts gifts straight into the
 * platform's local user, and the inbox reads them when shown. Entries and Amounts read back what
 * the grids hold.
 */
using System.Collections.Generic;
using Social;
using UnityEngine;
using Xunit;

/* The game picks the Null platform here (no friends) and no platform maps to the Fake one, so where a test needs
 * friends the test makes the Fake one as MainController makes the default one. */
static class FakeSocial
{
	/// <summary>
	/// Returns the same manager it assigns to main.socialPlatformManager, so the test and the
	/// game's menus share one instance.
	/// </summary>
	public static SocialPlatformManager Use(MainController main) {
		SocialPlatformManager manager = SocialManager.CreateSocialPlatformManager(SocialManager.SocialPlatformType.Fake);
		manager.RegisterLeaderboards(DescriptionDatabase.FindDescriptions<LeaderboardDescription>());
		manager.Authenticate();
		return main.socialPlatformManager = manager;
	}
}

public class GiftTests : GameTest
{
	/* The main menu's ask button, the send requests panel (friend entry prefab) and the inbox (reward entry). */
	static readonly string[] Scene = {
		"new Events GameEventManager", "new UI/Menus Menus",
		"new UI/Menus/Main MenuBase", "new UI/Menus/Main/AskForGifts AskForGiftsButton",
		"new UI/Menus/Requests/Grid UIGrid", "new UI/Menus/Requests/Loading", "new UI/Menus/Requests/Connect",
		"new UI/Menus/Requests/Send SendRequestsButton", "new UI/Menus/Requests MenuBase SendRequestsPanel",
		"prefab AskFriend SelectFriendEntry PlayerPortrait Renderer UILabel",
		"set AskFriend SelectFriendEntry.portrait @AskFriend:PlayerPortrait", "set AskFriend SelectFriendEntry.nameLabel @AskFriend:UILabel",
		"set AskFriend PlayerPortrait.portraitRenderer @AskFriend:Renderer",
		"set UI/Menus/Requests SendRequestsPanel.askFriendPrefab @AskFriend",
		"set UI/Menus/Requests SendRequestsPanel.connectToFacebookMenu @UI/Menus/Requests/Connect",
		"set UI/Menus/Requests SendRequestsPanel.loadingAnimation @UI/Menus/Requests/Loading",
		"set UI/Menus/Requests SendRequestsPanel.sendGiftsButton @UI/Menus/Requests/Send",
		"set UI/Menus/Requests/Send SendRequestsButton.requestsPanel @UI/Menus/Requests",
		"set UI/Menus Menus.sendRequestsMenu @UI/Menus/Requests", "call UI/Menus/Requests MenuBase.Deactivate",
		"new Inbox MenuBase", "call Inbox MenuBase.Deactivate", "new Inbox InboxPanel",
		"new Inbox/Friends UIGrid", "set Inbox/Friends UIGrid.maxPerLine 5", "new Inbox/Rewards UIGrid", "new Inbox/More UILabel",
		"new Inbox/Left/Label UILabel", "new Inbox/Right/Label UILabel", "new Inbox/Right AcceptAllButton",
		"set Inbox/Right AcceptAllButton.andSend true", "set Inbox/Right AcceptAllButton.inboxPanel @Inbox",
		"prefab Portrait PlayerPortrait Renderer", "set Portrait PlayerPortrait.portraitRenderer @Portrait:Renderer",
		"new Templates/Reward/Amount UILabel", "new Templates/Reward/Type UILabel", "new Templates/Reward RewardEntry",
		"set Templates/Reward RewardEntry.amountLabel @Templates/Reward/Amount", "set Templates/Reward RewardEntry.typeLabel @Templates/Reward/Type",
		"set Inbox InboxPanel.friendEntryGrid @Inbox/Friends", "set Inbox InboxPanel.rewardEntryGrid @Inbox/Rewards",
		"set Inbox InboxPanel.moreLabel @Inbox/More", "set Inbox InboxPanel.leftButton @Inbox/Left", "set Inbox InboxPanel.rightButton @Inbox/Right",
		"set Inbox InboxPanel.friendEntryPrefab @Portrait", "set Inbox InboxPanel.rewardEntryPrefab @Templates/Reward",
	};

	/// <summary>
	/// Both fields are null until Start runs, so Receive and the assertions on social need Start
	/// first.
	/// </summary>
	MainController main;
	SocialPlatformManager social;

	void Start() {
		main = StartGame();
		social = FakeSocial.Use(main);
		Run(Scene);
	}

	/* The platform hands the inbox a gift from each of the first count friends. */
	void Receive(int count, GiftDescription gift) {
		// Sender i is the friend at index i, so a count above the number of friends throws from
		// the list index.
		for (int i = 0; i < count; i++) social.localGameUser.gifts.Add(new Gift { sender = social.localGameUser.friends[i], giftDescription = gift });
	}

	static int Entries(string grid) {
		// Counts every direct child of the grid, whether active or not.
		return GameObject.Find(grid).transform.childCount;
	}

	/* The amounts the inbox's reward entries show. */
	static List<string> Amounts() {
		var amounts = new List<string>();
		// Reads the entries in the grid's child order. Each entry needs an Amount child with a
		// UILabel.
		foreach (Transform entry in GameObject.Find("Inbox/Rewards").transform) amounts.Add(entry.Find("Amount").GetComponent<UILabel>().text);
		return amounts;
	}

	[Fact]
	public void FriendsAreAskedOnceADayAndGiftsClaimed() {
		Start();
		// The grid is read only after one frame has run.
		Run("click UI/Menus/Main/AskForGifts", "frames 1");
		Assert.Equal(10, Entries("UI/Menus/Requests/Grid"));
		Run("call UI/Menus/Requests/Grid/0 SelectFriendEntry.OnActivate true", "call UI/Menus/Requests/Grid/3 SelectFriendEntry.OnActivate true",
			"click UI/Menus/Requests/Send");
		Assert.True(GameObject.Find("UI/Menus/Main").activeSelf);
		Assert.True(main.localPlayer.giftHistory.HasSentToday(40001, "Dummy 3"));
		// Entries 0 and 3 were sent gift 40001 today, so asking again lists 10 − 2 = 8 friends.
		Run("click UI/Menus/Main/AskForGifts", "frames 1");
		Assert.Equal(8, Entries("UI/Menus/Requests/Grid"));

		Receive(8, DescriptionDatabase.FindDescription<GiftDescription>(40001));
		int coins = main.localPlayer.coins;
		Run("call Inbox MenuBase.Show");
		// Eight gifts: the grid holds 5 portraits (maxPerLine 5), and the label counts the other
		// 3.
		Assert.Equal(5, Entries("Inbox/Friends"));
		Assert.Equal("+3 more", Text("Inbox/More"));
		// The first 6 gifts fill friend energy to 6. The 7th and 8th claims fall in the "up to 15"
		// band at 20 coins each, which gives 40.
		Assert.Equal(new[] { "6", "40" }, Amounts());
		Run("click Inbox/Right");
		Assert.Equal(6, main.localPlayer.friendEnergy);
		Assert.Equal(coins + 40, main.localPlayer.coins);
		Assert.Empty(social.localGameUser.gifts);
		// GameObject.Find returns null for an inactive object, so this checks that accepting all
		// closes the inbox.
		Assert.Null(GameObject.Find("Inbox"));
	}

	/* Friend energy goes up to 6; each gift beyond it gives coins by how many gifts were claimed today: 50 for
	 * the first 5, 20 up to 15, 10 up to 45, 5 up to 100, then none. */
	[Theory]
	[InlineData(4, 2, 70)]
	[InlineData(14, 2, 30)]
	[InlineData(44, 2, 15)]
	[InlineData(99, 2, 5)]
	public void GiftsBeyondTheEnergyCapGiveFallingCoins(int claimedToday, int gifts, int coins) {
		Start();
		main.localPlayer.friendEnergy = 6;
		// Claims registered at the current time count as today's, which sets the band the next
		// gifts fall in.
		for (int i = 0; i < claimedToday; i++) main.localPlayer.giftHistory.RegisterClaim(DateTimeManager.instance.Now);
		int before = main.localPlayer.coins;
		Receive(gifts, DescriptionDatabase.FindDescription<GiftDescription>(40001));
		Run("call Inbox MenuBase.Show", "click Inbox/Right");
		Assert.Equal(6, main.localPlayer.friendEnergy);
		// With claimedToday 4, the 5th claim pays 50 and the 6th pays 20, giving 70. With 14
		// claims, the 15th pays 20 and the 16th pays 10, giving 30.
		Assert.Equal(before + coins, main.localPlayer.coins);
		Assert.Equal(claimedToday + gifts, main.localPlayer.giftHistory.giftsClaimedToday);
	}

	/* Dummy 0 asks twice and Dummy 1 once (a request asks for gift 40001), Dummy 0 also sends a gift, and a request
	 * without a sender is not valid and stays. */
	[Fact]
	public void RequestsAreSentBackOnAcceptAndSend() {
		Start();
		var request = new GiftDescription { requestItemId = 40001, icon = "Icon/Gift" };
		// The two calls give friends 0 and 1 a request, then friend 0 another, so Dummy 0 asks
		// twice and Dummy 1 once.
		Receive(2, request);
		Receive(1, request);
		Receive(1, DescriptionDatabase.FindDescription<GiftDescription>(40001));
		// A request with no sender.
		social.localGameUser.gifts.Add(new Gift { giftDescription = request });
		Run("call Inbox MenuBase.Show");
		Assert.Equal(new[] { "1", "2" }, Amounts());
		Assert.Equal("Accept", Text("Inbox/Left/Label"));
		Assert.Equal("Accept and send back", Text("Inbox/Right/Label"));
		Run("click Inbox/Right");
		// Only the one real gift adds energy.
		Assert.Equal(1, main.localPlayer.friendEnergy);
		Assert.True(main.localPlayer.giftHistory.HasSentToday(40001, "Dummy 1"));
		// Dummy 2 never asked, so nothing is sent back to that friend.
		Assert.False(main.localPlayer.giftHistory.HasSentToday(40001, "Dummy 2"));
		// The senderless request is the only gift that remains.
		Assert.Single(social.localGameUser.gifts);
	}

	[Fact]
	public void SendsAreSavedAndFreeAgainTheNextDay() {
		Start();
		Run("click UI/Menus/Main/AskForGifts", "frames 1", "call UI/Menus/Requests/Grid/0 SelectFriendEntry.OnActivate true",
			"click UI/Menus/Requests/Send", "quit");
		// Reset clears the statics but keeps the data folder, so the send made before "quit" must
		// come back from saved data.
		Reset();
		Start();
		Run("click UI/Menus/Main/AskForGifts", "frames 1");
		Assert.Equal(9, Entries("UI/Menus/Requests/Grid"));
		// Moving the clock forward 86400 seconds (one day) makes yesterday's send no longer count,
		// so all 10 friends are listed again.
		Run("click UI/Menus/Requests/Send", "set MainController DateTimeManager.timeOffset 86400", "click UI/Menus/Main/AskForGifts", "frames 1");
		Assert.Equal(10, Entries("UI/Menus/Requests/Grid"));
	}

	/* Gifts alone hide the left button (accept only); once requests come too, the inbox shows it again. */
	[Fact]
	public void AcceptOnlyIsOfferedAgainWhenRequestsCome() {
		Start();
		Receive(1, DescriptionDatabase.FindDescription<GiftDescription>(40001));
		Run("call Inbox MenuBase.Show");
		// Find skips inactive objects, so null here means the left button is hidden.
		Assert.Null(GameObject.Find("Inbox/Left"));
		Run("call Inbox MenuBase.Deactivate");
		Receive(1, new GiftDescription { requestItemId = 40001, icon = "Icon/Gift" });
		Run("call Inbox MenuBase.Show");
		// A request in the inbox makes the left button active again.
		Assert.NotNull(GameObject.Find("Inbox/Left"));
		Assert.Equal("Accept", Text("Inbox/Left/Label"));
	}
}
