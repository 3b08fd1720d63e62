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
}
