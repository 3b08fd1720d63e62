using UnityEngine;
using Xunit;

public class RewardsTests : StoreTest
{
	/* The shop's free tab: the free offers' grid, the link reward, the Tapjoy offerwall button. */
	const string Free = @"
new Rows/Offer FreeOfferEntry
new Rows/Offer/Name UILabel
new Rows/Offer/Icon
new Rows/Offer/Bg UISprite
set Rows/Offer FreeOfferEntry.nameLabel @Rows/Offer/Name:UILabel
set Rows/Offer FreeOfferEntry.rewardLabel @Rows/Offer/Name:UILabel
set Rows/Offer FreeOfferEntry.iconContainer @Rows/Offer/Icon
set Rows/Offer FreeOfferEntry.rewardIconContainer @Rows/Offer/Icon
set Rows/Offer FreeOfferEntry.bgSprite @Rows/Offer/Bg:UISprite
new UI/Shop/Free FreeOfferTabPanel
new UI/Shop/Free/Grid UIGrid
set UI/Shop/Free FreeOfferTabPanel.grid @UI/Shop/Free/Grid:UIGrid
set UI/Shop/Free FreeOfferTabPanel.freeOfferEntryPrefab @Rows/Offer
new UI/Shop/Free/Links Grid
new UI/Shop/Free/Links/Facebook CoinShopLinkRewradEntry
new UI/Shop/Free/Links/Facebook/Coins UILabel
set UI/Shop/Free/Links/Facebook CoinShopLinkRewradEntry.coinLabel @UI/Shop/Free/Links/Facebook/Coins:UILabel
new UI/Shop/Free/Tapjoy TapjoyOfferwallButton
new UI/Home/FreeShop OpenCoinShopButton
set UI/Home/FreeShop OpenCoinShopButton.tab Free";

	[Fact]
	public void FreeOfferPaysItsRewardOnce() {
		StartWith(Root, Shop, Free);
		Run("click UI/Home/FreeShop", "frames 1");
		Assert.Equal("500 gold", Text("UI/Shop/Free/Grid/Offer(Clone)/Name"));
		Run("click UI/Shop/Free/Grid/Offer(Clone)", "frames 1");
		Assert.Equal(500, player.coins);
		Assert.Equal(0, Find("UI/Shop/Free/Grid").transform.childCount);
		Run("call UI/Shop MenuBase.Deactivate", "click UI/Home/FreeShop", "frames 1");
		Assert.Equal(0, Find("UI/Shop/Free/Grid").transform.childCount);
	}

	/* The link pays 1000 coins on the first tap only; back from the page the row is gone. */
	[Fact]
	public void LinkRewardPaysOnce() {
		StartWith(Root, Shop, Free);
		Run("click UI/Home/FreeShop", "frames 1");
		Run("click UI/Shop/Free/Links/Facebook", "click UI/Shop/Free/Links/Facebook");
		Assert.Equal(1000, player.coins);
		Assert.True(Find("UI/Shop/Free/Links/Facebook").activeSelf);
		Run("call UI/Shop/Free/Links/Facebook CoinShopLinkRewradEntry.OnApplicationPause false");
		Assert.False(Find("UI/Shop/Free/Links/Facebook").activeSelf);
		Assert.True(Prefs.GetBool("coinshopsuperpenguinsfacebook"));
	}

	/* A watched video (the SDK's callback) pays 5 diamonds, three times a day. */
	[Fact]
	public void VideoPaysDiamondsThreeTimesADay() {
		StartWith(Root);
		for (int i = 0; i < 4; i++) Run("call AlvaraHelper AlvaraHelper.U3dEndVideoADCallBack 1");
		Assert.Equal(15, player.cash);
		Assert.Equal(3, Prefs.GetInt("MOVIECOUNT", 0));
		Assert.StartsWith("5 diamonds", Text("UI/Finished/Label"));
		Assert.False(Find("UI/Top/RedPoint").activeSelf);
	}

	/* A pack whose loot has no entries gives nothing: its amount is 0 and it has no item. */
	[Fact]
	public void ALootWithoutEntriesGivesNothing() {
		StartWith(Root);
		DescriptionDatabase.LoadXml("<descriptions><cashPack id=\"990001\" name=\"EmptyPack\" purchasable=\"false\"><loot/></cashPack></descriptions>");
		CashPackDescription pack = DescriptionDatabase.FindDescription<CashPackDescription>(990001);
		Assert.Equal(0, pack.GetAmount());
		Assert.Null(pack.lootable.lootDescription.GetPossibleItem());
		Assert.Empty(pack.lootable.lootDescription.GetPossibleItems());
	}

	/* The helper pack's reward gives helpers when paid in rewardlets, as the challenge screen pays a reward, and its purchase reports no coins earned. */
	[Fact]
	public void AHelperRewardGivesHelpersAndNoCoins() {
		StartWith(Root);
		int coinsReported = 0;
		GameEventManager.instance.CoinEarnedEvent += (amount, source) => coinsReported += amount;
		ResourcePackDescription helpers = DescriptionDatabase.FindDescription<ResourcePackDescription>(100201);
		System.Collections.Generic.List<LootReward> rewardlets = helpers.lootable.lootDescription.CreateLootRewards()[0].CreateRewardletLootRewards();
		player.lootRewards.UnionWith(rewardlets);
		foreach (LootReward rewardlet in rewardlets) player.ApplyLootReward(rewardlet);
		Assert.Equal(10, player.iHelpSpriteCount);
		Assert.Equal(0, player.coins);
		player.AddItems(helpers, 1);
		Assert.Equal(20, player.iHelpSpriteCount);
		Assert.Equal(0, coinsReported);
	}

	/* A token reward's rewardlets are tokens. */
	[Fact]
	public void TokenRewardletsAreTokens() {
		StartWith(Root);
		Assert.Equal("1 tokens", new LootTokenReward(2).CreateRewardletLootRewards()[0].GetName());
	}
}
