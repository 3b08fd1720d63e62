/*
 * Builds the starter-pack, coin-doubler and helper popups and the merchandising slot's button
 * prefabs from the Offers script, on top of StoreTest's Root and Shop. It drives
 * StarterPackPopupManager's triggers and the home-screen ShowPopups chain. Payments succeed by
 * setting NativeSdk.U3dPlugin.paymentSucceeds before a Tap, and results are read from the player
 * and from which popups are active.
 */
using System;
using Requirements;
using Xunit;

public class OffersTests : StoreTest
{
	/* The starter-pack popup (also the last-chance one), the coin-doubler popup, the helper popup and the slot's buttons. */
	const string Offers = @"
new UI/Managers StarterPackPopupManager StampCardManager
new UI/Begin MenuBase
call UI/Begin MenuBase.Deactivate
new UI/Begin BeginnerCoursePanel
set UI Menus.beginPanel @UI/Begin:BeginnerCoursePanel
new UI/StarterPack MenuBase
call UI/StarterPack MenuBase.Deactivate
new UI/StarterPack StarterPackPopup IAPPromoPopup
new UI/StarterPack/Title UILabel
set UI/StarterPack StarterPackPopup.title @UI/StarterPack/Title:UILabel
new UI/StarterPack/Buy StarterPackEvent IAPStarterPackEntry
new UI/StarterPack/Buy/Name UILabel
set UI/StarterPack/Buy StarterPackEvent.pay true
set UI/StarterPack/Buy IAPStarterPackEntry.nameLabel @UI/StarterPack/Buy/Name:UILabel
set UI/StarterPack/Buy IAPStarterPackEntry.extraRewardLabel @UI/StarterPack/Buy/Name:UILabel
set UI/StarterPack IAPPromoPopup.entry @UI/StarterPack/Buy:IAPStarterPackEntry
set UI Menus.starterPackPopup @UI/StarterPack:StarterPackPopup
set UI Menus.lastChanceStarterPackPopup @UI/StarterPack:StarterPackPopup
new UI/Doubler MenuBase
call UI/Doubler MenuBase.Deactivate
new UI/Doubler IAPPromoPopup CoinDoublerPopup
new UI/Doubler/Buy IAPItemEntry
set UI/Doubler IAPPromoPopup.entry @UI/Doubler/Buy:IAPItemEntry
set UI Menus.coinDoublerPopup @UI/Doubler:CoinDoublerPopup
new UI/Helper MenuBase
call UI/Helper MenuBase.Deactivate
new UI/Helper HelpSpritePopupmenu IAPPromoPopup LittleHelperPopup
new UI/Helper/Buy IAPLittleHelperEntry
new UI/Helper/Buy/Diamond
set UI/Helper/Buy IAPLittleHelperEntry.Diamond @UI/Helper/Buy/Diamond
set UI/Helper IAPPromoPopup.entry @UI/Helper/Buy:IAPLittleHelperEntry
set UI Menus.HelpSpritePopup @UI/Helper:MenuBase
prefab Merchandising/MerchandisingStarterPackButton MerchandisingStarterPackButton UILabel
set MerchandisingStarterPackButton MerchandisingStarterPackButton.headLabel @MerchandisingStarterPackButton:UILabel
prefab Merchandising/MerchandisingCoinDoublerButton MerchandisingCoinDoublerButton";

	/// <summary>
	/// Path prefix of the slot; the buttons it creates appear under it as prefab clones.
	/// </summary>
	const string Slot = "UI/Home/Slot/";

	[Fact]
	public void SlotOffersTheStarterPackWithItsCountdown() {
		// The slot is created after Offers because it clones the merchandising button prefabs
		// defined there; one frame lets it fill.
		StartWith(Root, Shop, Offers, "new UI/Home/Slot MerchandisingSlot\nframes 1");
		// Both the button's label and the popup title start with the same countdown prefix.
		Assert.StartsWith("还剩", Text(Slot + "MerchandisingStarterPackButton(Clone)"));
		Run("click " + Slot + "MerchandisingStarterPackButton(Clone)", "frames 1");
		// The pack contents and the price appear as one string because nameLabel and
		// extraRewardLabel point at the same label.
		Assert.Equal("60 diamonds, a Rocket 500 and an Extra Life1 yuan", Text("UI/StarterPack/Buy/Name"));
		Assert.StartsWith("还剩", Text("UI/StarterPack/Title"));
		NativeSdk.U3dPlugin.paymentSucceeds = true;
		Tap("UI/StarterPack/Buy");
		// The 60 cash and item 60006 come from the pack just bought.
		Assert.Equal(60, player.cash);
		Assert.True(player.OwnsItem(60006));
	}

	/* A pack is offered only inside its date window: before or after it the slot moves on to the doubler and no popup opens. */
	[Theory]
	[InlineData(-2, -1, false)]
	[InlineData(-1, 1, true)]
	[InlineData(1, 2, false)]
	public void StarterPackShowsOnlyInsideItsWindow(int startDays, int endDays, bool offered) {
		StartWith(Root, Shop, Offers);
		// The pack's DateLimitRequirement is moved relative to now. (-2,-1) ended yesterday,
		// (-1,1) contains now, and (1,2) starts tomorrow.
		DateLimitRequirement window = DescriptionDatabase.FindDescription<IAPStarterPackDescription>(150008).requirements.FindRequirement<DateLimitRequirement>();
		window.startDateTime = DateTime.Now.AddDays(startDays);
		window.endDateTime = DateTime.Now.AddDays(endDays);
		Run("new UI/Home/Slot MerchandisingSlot", "call UI/Managers StarterPackPopupManager.ShowStartPackPopup SPPP_STARTGAME");
		Assert.Equal(offered, Find("UI/StarterPack").activeSelf);
		// Outside the window, the slot's first child is the coin-doubler button instead of the
		// starter-pack button.
		Assert.Equal(offered ? "MerchandisingStarterPackButton(Clone)" : "MerchandisingCoinDoublerButton(Clone)", Find("UI/Home/Slot").transform.GetChild(0).name);
	}

	/* At the end of a game: the time-limited role until it is owned, then the helper pack in its own popup, which closes once helpers are added. */
	[Fact]
	public void GameSettlementOffersTheRoleThenTheHelperPack() {
		StartWith(Root, Shop, Offers);
		Run("call UI/Managers StarterPackPopupManager.ShowStartPackPopup SPPP_GAMESETTLEMENT");
		// The game-settlement trigger first offers the pack with this SKU.
		Assert.Equal("PAY_UNLOCK_ROLE_TIME_LIMIT", Menus.instance.starterPackPopup.starterPackDescription.skuId);
		Assert.True(Find("UI/StarterPack").activeSelf);
		Run("call UI/StarterPack MenuBase.Deactivate");
		// Once item 70013 is owned, the role pack is no longer offered, and the same trigger opens
		// the helper popup instead.
		player.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(70013), 1);
		Run("call UI/Managers StarterPackPopupManager.ShowStartPackPopup SPPP_GAMESETTLEMENT", "frames 4");
		Assert.False(Find("UI/StarterPack").activeSelf);
		Assert.True(Find("UI/Helper").activeSelf);
		NativeSdk.U3dPlugin.paymentSucceeds = true;
		Tap("UI/Helper/Buy");
		// The bought helper pack adds 10 helpers and closes the helper popup.
		Assert.Equal(10, player.iHelpSpriteCount);
		Assert.False(Find("UI/Helper").activeSelf);
	}

	/* The home-screen chain: last-chance pack, coin doubler, one level-up menu a level, then the phone popup; each waits for the one before. */
	[Fact]
	public void HomeScreenPopupsComeInTheirOrder() {
		StartWith(Root, Shop, Offers, @"
new UI/LevelUp MenuBase
call UI/LevelUp MenuBase.Deactivate
new UI/LevelUp LevelUpMenu
new UI/LevelUp/Label UILabel
set UI/LevelUp LevelUpMenu.levelLabel @UI/LevelUp/Label:UILabel
set UI Menus.levelUpMenu @UI/LevelUp:LevelUpMenu
new UI/Phone MenuBase
call UI/Phone MenuBase.Deactivate
new UI/Phone SubmitPhonePopup SubmitPhone
set UI/Phone SubmitPhonePopup.submitPhone @UI/Phone:SubmitPhone
set UI Menus.submitPhonePopup @UI/Phone:SubmitPhonePopup
new UI/NewYear JinQiHuoDongPopup
set UI Menus.newYearPackage @UI/NewYear:JinQiHuoDongPopup
set MainController MainController.OpenUpdatePhoneNumner true
new UI/Home/Slot MerchandisingSlot");
		// Exp 15 is enough for the level to rise one step at a time from 2 to 6 in the loop below,
		// with one level-up menu per step.
		player.exp = 15;
		// ShowPopups starts the chain, and each popup opens only after the one before it is
		// deactivated, two frames apart.
		Run("new UI/Home ShowPopups", "frames 2");
		Assert.True(Find("UI/StarterPack").activeSelf);
		Assert.False(Find("UI/Doubler").activeSelf);
		Run("call UI/StarterPack MenuBase.Deactivate", "frames 2");
		Assert.True(Find("UI/Doubler").activeSelf);
		Run("call UI/Doubler MenuBase.Deactivate", "frames 2");
		for (int level = 2; level <= 6; level++) {
			Assert.Equal(level, player.level.level);
			// The phone popup stays closed while any level-up menu is still due.
			Assert.False(Find("UI/Phone").activeSelf);
			Run("call UI/LevelUp MenuBase.Deactivate", "frames 2");
		}
		Assert.False(Find("UI/LevelUp").activeSelf);
		Assert.True(Find("UI/Phone").activeSelf);
	}

	/* A pack's SKU may carry a suffix after '|', as the ownership checks read it: the helper pack still opens its own popup. */
	[Fact]
	public void AHelperPackWithASkuSuffixOpensTheHelperPopup() {
		StartWith(Root, Shop, Offers);
		// Pack 150011 gets a SKU with a suffix after '|'. The same settlement flow as in the test
		// above must still reach UI/Helper.
		DescriptionDatabase.FindDescription<IAPStarterPackDescription>(150011).skuId = "PAY_REBIRTH_HELPER_PACKAGE_10|2";
		// Owning 70013 takes the role pack out of the offer, so the helper pack is next.
		player.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(70013), 1);
		Run("call UI/Managers StarterPackPopupManager.ShowStartPackPopup SPPP_GAMESETTLEMENT", "frames 4");
		Assert.False(Find("UI/StarterPack").activeSelf);
		Assert.True(Find("UI/Helper").activeSelf);
	}
}
