/*
 * StoreTest holds the scene scripts shared by the shop, offer and reward tests. Root builds the UI
 * root with its loading overlay, the purchase-finished, confirm and not-enough-cash menus, and the
 * top bar. Shop builds the row prefabs and the coin shop with its currency tab. StartWith starts
 * the game, runs two frames and then runs each script one line at a time, in the order given. The
 * constructor and Dispose clear the native plugin's payment-success flag, so no test inherits a
 * paid state. ShopTests covers listing, paid and unpaid purchases, role unlocks, restores, coins
 * bought with diamonds, the gold doubler and the not-enough popup.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/* The menus' root and the shop, as the selection scene holds them; used by the shop, offer and reward tests. */
public abstract class StoreTest : GameTest, IDisposable
{
	/// <summary>
	/// Each menu is wired into Menus and then deactivated right away, so every test starts with
	/// them hidden; only UI/Top is shown at the end.
	/// </summary>
	protected const string Root = @"
new UI UIController Menus GameEventManager
new UI/Loading
set UI UIController.loadingOverlay @UI/Loading
call UI UIController.HideLoadingOverlay
new UI/Finished MenuBase PurchaseFinishedMenu
new UI/Finished/Label UILabel
set UI/Finished PurchaseFinishedMenu.label @UI/Finished/Label:UILabel
set UI Menus.purchaseFinishedMenu @UI/Finished:PurchaseFinishedMenu
call UI/Finished MenuBase.Deactivate
new UI/Confirm MenuBase PurchaseConfirmMenu
new UI/Confirm/Label UILabel
set UI/Confirm PurchaseConfirmMenu.label @UI/Confirm/Label:UILabel
set UI Menus.purchaseConfirmMenu @UI/Confirm:PurchaseConfirmMenu
call UI/Confirm MenuBase.Deactivate
new UI/NotEnoughCash MenuBase NotEnoughResourcePopup
new UI/NotEnoughCash/Shop OpenResourceMenuButton
set UI Menus.notEnoughCashPopup @UI/NotEnoughCash:NotEnoughResourcePopup
call UI/NotEnoughCash MenuBase.Deactivate
new UI/Top MenuBase
call UI/Top MenuBase.Deactivate
new UI/Top/Movie MovieButtonURL
new UI/Top/Movie/Label UILabel
set UI/Top/Movie MovieButtonURL.uilable @UI/Top/Movie/Label:UILabel
set UI Menus.movieButton @UI/Top/Movie:MovieButtonURL
new UI/Top/RedPoint
set UI Menus.RedPointTop @UI/Top/RedPoint
call UI/Top MenuBase.Show";

	/// <summary>
	/// The Rows objects are prefabs that the currency tab clones into its grid. The cash prefab
	/// serves both plain and promo rows, and the coin row uses one Icon child as both its cost and
	/// item icon. UI/Shop/Currency gets CurrencyShopTabPanel only after the shop is deactivated and
	/// wired into Menus.
	/// </summary>
	protected const string Shop = @"
new Rows/Cash CashShopEntry
new Rows/Cash/Name UILabel
new Rows/Cash/Price UILabel
new Rows/Cash/Double
set Rows/Cash CashShopEntry.nameLabel @Rows/Cash/Name:UILabel
set Rows/Cash CashShopEntry.priceLabel @Rows/Cash/Price:UILabel
set Rows/Cash CashShopEntry.CashDouble @Rows/Cash/Double
new Rows/Pack IAPStarterPackEntry
new Rows/Pack/Name UILabel
new Rows/Pack/Extra UILabel
set Rows/Pack IAPStarterPackEntry.nameLabel @Rows/Pack/Name:UILabel
set Rows/Pack IAPStarterPackEntry.extraRewardLabel @Rows/Pack/Extra:UILabel
new Rows/Role RoleUnlockEntry
new Rows/Role/Offer UILabel
new Rows/Role/Icon
set Rows/Role RoleUnlockEntry.offerNameLabel @Rows/Role/Offer:UILabel
set Rows/Role RoleUnlockEntry.attachLabel @Rows/Role/Offer:UILabel
set Rows/Role RoleUnlockEntry.icon @Rows/Role/Icon
new Rows/Coin CoinShopEntry
new Rows/Coin/Name UILabel
new Rows/Coin/Cost UILabel
new Rows/Coin/Icon
set Rows/Coin CoinShopEntry.nameLabel @Rows/Coin/Name:UILabel
set Rows/Coin CoinShopEntry.costLabel @Rows/Coin/Cost:UILabel
set Rows/Coin CoinShopEntry.costIconContainer @Rows/Coin/Icon
set Rows/Coin CoinShopEntry.iconContainer @Rows/Coin/Icon
new Rows/Coin/Bg UISprite
set Rows/Coin CoinShopEntry.bgSprite @Rows/Coin/Bg:UISprite
new Rows/Restore RestoreShopEntry
new Rows/Restore/Name UILabel
new Rows/Restore/Icon
set Rows/Restore RestoreShopEntry.nameLabel @Rows/Restore/Name:UILabel
set Rows/Restore RestoreShopEntry.iconContainer @Rows/Restore/Icon
new UI/Shop MenuBase CoinShopMenu TabbedPanelMenu
new UI/Shop/Currency TabbedPanelMenuTab GridScroller
new UI/Shop/Currency/Grid UIGrid
new UI/Shop/Free TabbedPanelMenuTab
set UI Menus.coinShopMenu @UI/Shop:CoinShopMenu
call UI/Shop MenuBase.Deactivate
new UI/Shop/Currency CurrencyShopTabPanel
set UI/Shop/Currency CurrencyShopTabPanel.grid @UI/Shop/Currency/Grid:UIGrid
set UI/Shop/Currency CurrencyShopTabPanel.cashShopEntryPrefab @Rows/Cash
set UI/Shop/Currency CurrencyShopTabPanel.cashPromoShopEntryPrefab @Rows/Cash
set UI/Shop/Currency CurrencyShopTabPanel.IAPStarterPackShopEntryPrefab @Rows/Pack
set UI/Shop/Currency CurrencyShopTabPanel.roleUnlockEntryPrefab @Rows/Role
set UI/Shop/Currency CurrencyShopTabPanel.coinShopEntryPrefab @Rows/Coin
set UI/Shop/Currency CurrencyShopTabPanel.restoreItemShopEntryPrefab @Rows/Restore
set UI/Shop CoinShopMenu.currencyShopTabPanel @UI/Shop/Currency:CurrencyShopTabPanel
new UI/Home MenuBase
new UI/Home/Plus GetCoinsButton";

	protected StoreTest() {
		// The flag is static and outlives the test, so it is cleared both here and in Dispose;
		// payPosition is reset to empty as well.
		NativeSdk.U3dPlugin.paymentSucceeds = false;
		AlvaraHelper.payPosition = "";
	}

	/// <summary>
	/// Because StoreTest lists IDisposable again, an interface call to Dispose maps to this method,
	/// which clears the flag and then runs GameTest's Dispose.
	/// </summary>
	public new void Dispose() {
		NativeSdk.U3dPlugin.paymentSucceeds = false;
		base.Dispose();
	}

	protected LocalPlayer player { get { return MainController.instance.localPlayer; } }

	/* The game started, the SDK's first answers in, and the scene's objects made. */
	protected void StartWith(params string[] scenes) {
		StartGame();
		Run("frames 2");
		// Later scenes can refer to objects made by earlier ones, e.g. the free tab's lines use
		// UI/Shop from Shop, so the argument order matters.
		foreach (string scene in scenes) Run(scene.Split('\n'));
	}

	protected static GameObject Find(string path) {
		string[] names = path.Split('/');
		// Matches the first part against the scene's root objects by name; First throws if no root
		// matches.
		Transform found = Engine.Roots().Select(r => r.transform).First(t => t.name == names[0]);
		// Walks the remaining names one child at a time. Transform.Find returns null for a missing
		// child, so a wrong path ends in a NullReferenceException instead of a null result.
		return names.Skip(1).Aggregate(found, (t, name) => t.Find(name)).gameObject;
	}

	/* Tap, then the frames the SDK's answer takes. */
	protected static void Tap(string path) {
		Run("click " + path, "frames 2");
	}
}

public class ShopTests : StoreTest
{
	/// <summary>
	/// Grid rows are named by two digits; these tests read rows 00, 01 and 10.
	/// </summary>
	const string Row = "UI/Shop/Currency/Grid/";

	[Fact]
	public void ShopListsThePacksAndAnUnpaidPurchaseGivesNothing() {
		StartWith(Root, Shop);
		Run("click UI/Home/Plus");
		Assert.Equal("2 yuan", Text(Row + "00/Price"));
		Assert.Equal("1000", Text(Row + "10/Name"));
		// The payment flag is still false here, so the tap must leave cash at 0 and close both the
		// loading overlay and the finished menu.
		Tap(Row + "00");
		Assert.Equal(0, player.cash);
		Assert.False(Find("UI/Loading").activeSelf);
		Assert.False(Find("UI/Finished").activeSelf);
	}

	/* A diamond pack's first purchase under its double badge pays twice and clears the badge; a bought bag is not the achievement pack again. */
	[Fact]
	public void PaidPurchaseGrantsTheItemsAndShowsTheFinishedMenu() {
		StartWith(Root, Shop, "new UI/Managers StarterPackPopupManager");
		Run("click UI/Home/Plus");
		// The double badge shows on row 00 before its first purchase.
		Assert.True(Find(Row + "00/Double").activeSelf);
		NativeSdk.U3dPlugin.paymentSucceeds = true;
		Tap(Row + "00");
		// Worked numbers: the first paid tap under the badge gives 20 diamonds, and the repeat tap
		// below gives 10 more, for 30.
		Assert.Equal(20, player.cash);
		Assert.False(Find(Row + "00/Double").activeSelf);
		Assert.Equal("A few diamonds", Text("UI/Finished/Label"));
		Assert.False(Find("UI/Loading").activeSelf);
		// The paid purchase also grants item 150001 to the player.
		Assert.True(player.OwnsItem(150001));
		Tap(Row + "00");
		Assert.Equal(30, player.cash);
		// After row 00 is bought, the starter pack manager still holds an achievement pack; buying
		// row 01 must clear it.
		Assert.NotNull(StarterPackPopupManager.instance.gameAchievementStarterPackDescription);
		Tap(Row + "01");
		Assert.Null(StarterPackPopupManager.instance.gameAchievementStarterPackDescription);
	}

	[Fact]
	public void TheHostDeliversNoPaymentAnswer() {
		StartWith(Root, Shop);
		// Sends the payment callback by a direct call and again by SendMessage; cash staying at 0
		// shows that neither way pays.
		Run("call AlvaraHelper AlvaraHelper.U3dPayInfoCallBack 0|PAY_LITTLE_DIAMOND", "call AlvaraHelper GameObject.SendMessage U3dPayInfoCallBack 0|PAY_LITTLE_DIAMOND", "frames 1");
		Assert.Equal(0, player.cash);
	}

	/* A role unlock closes the game-over package popup and shows no finished menu. */
	[Fact]
	public void PaidRoleUnlockFromThePackagePopupUnlocksTheRole() {
		StartWith(Root, Shop, @"
new UI/Package MenuBase
call UI/Package MenuBase.Deactivate
new UI/Package GameOverPackagePopup
new UI/Package/Buy GameOverPackageButton
new UI/Package/Buy/Exit
new UI/Package/Buy/Sprite UISlicedSprite
new UI/Package/Buy/Rose UISlicedSprite
new UI/Package/Buy/Label UILabel
set UI/Package/Buy GameOverPackageButton.exitButton @UI/Package/Buy/Exit
set UI/Package/Buy GameOverPackageButton.DoubleSprite @UI/Package/Buy/Exit
set UI/Package/Buy GameOverPackageButton.packageSprite @UI/Package/Buy/Sprite:UISlicedSprite
set UI/Package/Buy GameOverPackageButton.packageRoseSprite @UI/Package/Buy/Rose:UISlicedSprite
set UI/Package/Buy GameOverPackageButton.labcontent @UI/Package/Buy/Label:UILabel
set UI/Package/Buy GameOverPackageButton.labSuperBradevio @UI/Package/Buy/Label:UILabel
set UI/Package GameOverPackagePopup.gameoverPackageButton1 @UI/Package/Buy:GameOverPackageButton
set UI Menus.GameOverPackagePopup @UI/Package:GameOverPackagePopup
new UI/Home/SuperBradevio BuyPenguinCoinShopButton");
		Run("click UI/Home/SuperBradevio");
		// The home button opens the package popup with the role's sprite on its buy button.
		Assert.Equal("package_super_bradevio", Find("UI/Package/Buy/Rose").GetComponent<UISlicedSprite>().spriteName);
		NativeSdk.U3dPlugin.paymentSucceeds = true;
		Tap("UI/Package/Buy");
		Assert.True(player.OwnsItem(70014));
		// A role purchase closes the package popup and, unlike a diamond purchase, leaves the
		// finished menu hidden.
		Assert.False(Find("UI/Package").activeSelf);
		Assert.False(Find("UI/Finished").activeSelf);
	}

	/* The Android store cannot restore: the shop has no restore rows. A store that can, restores the bought IAP. */
	[Fact]
	public void RestoreRowsComeOnlyFromAStoreThatRestores() {
		StartWith(Root, Shop);
		Run("click UI/Home/Plus");
		Assert.Null(Find("UI/Shop/Currency/Grid").GetComponentInChildren<RestoreShopEntry>());
		// Swapping in a store that supports restores must make the rebuilt grid contain restore
		// rows.
		IAPManager.purchaseManager = new RestoringStore();
		// Closing and reopening the shop rebuilds the grid with the new purchase manager.
		Run("call UI/Shop MenuBase.Deactivate", "click UI/Home/Plus");
		RestoreShopEntry row = Find("UI/Shop/Currency/Grid").GetComponentsInChildren<RestoreShopEntry>().First(r => r.iapDescription.id == 150006);
		Run("click " + Row + row.name, "frames 1");
		Assert.True(player.OwnsItem(70014));
		// Unity's overloaded == makes a destroyed component equal null, so this checks that the
		// restored row was removed.
		Assert.True(row == null);
	}

	/// <summary>
	/// Reports restore support and answers a restore at once with a receipt for one
	/// PAY_UNLOCK_SUPER_BRADEVIO; the test expects that receipt to give item 70014.
	/// </summary>
	class RestoringStore : AndroidIABPurchaseManager
	{
		public override bool SupportRestorePurchase() { return true; }
		public override void RestorePurchase() {
			OnRestorePurchaseSuccessful(new PurchaseReceipt { productId = "PAY_UNLOCK_SUPER_BRADEVIO", quantity = 1 });
		}
	}

	[Fact]
	public void CoinPackIsBoughtWithDiamondsAfterTheConfirmMenu() {
		StartWith(Root, Shop);
		player.cash = 15;
		Run("click UI/Home/Plus", "click " + Row + "10");
		// Row 10 asks for confirmation before spending diamonds.
		Assert.Equal("Buy 1000 gold for 10 diamonds?", Text("UI/Confirm/Label"));
		Run("call UI/Confirm PurchaseConfirmMenu.Confirm");
		// Worked numbers: 15 diamonds minus row 10's 10-diamond price leaves 5, and the row gives
		// 1000 gold.
		Assert.Equal(5, player.cash);
		Assert.Equal(1000, player.coins);
		Assert.Equal("1000 gold", Text("UI/Finished/Label"));
	}

	/* Too few diamonds opens the not-enough popup (offering the large diamond bag), whose button leads to the shop; a cancelled confirm spends nothing. */
	[Theory]
	[InlineData(5, false)]
	[InlineData(10, true)]
	public void CoinPackNotBoughtWithoutDiamondsOrConfirm(int cash, bool asked) {
		StartWith(Root, Shop, @"
new UI/NotEnoughCash/Offer CantBuyCoinButton
new UI/NotEnoughCash/Offer/Sprite UISlicedSprite
set UI/NotEnoughCash/Offer CantBuyCoinButton.packageSprite @UI/NotEnoughCash/Offer/Sprite:UISlicedSprite
set UI/NotEnoughCash/Offer CantBuyCoinButton.DoubleSprite @UI/NotEnoughCash/Offer/Sprite");
		player.cash = cash;
		Run("click UI/Home/Plus", "click " + Row + "10");
		// With 5 diamonds the 10-diamond price cannot be met, so the not-enough popup opens; with
		// exactly 10 the confirm menu asks instead.
		Assert.Equal(asked, Find("UI/Confirm").activeSelf);
		Assert.Equal(!asked, Find("UI/NotEnoughCash").activeSelf);
		if (!asked) Assert.Equal("package_10", Find("UI/NotEnoughCash/Offer/Sprite").GetComponent<UISlicedSprite>().spriteName);
		// Either way out, cancelling or leaving for the shop, spends nothing and ends with the
		// shop open.
		Run(asked ? "call UI/Confirm PurchaseConfirmMenu.Cancel" : "click UI/NotEnoughCash/Shop");
		Assert.Equal(cash, player.cash);
		Assert.Equal(0, player.coins);
		Assert.True(Find("UI/Shop").activeSelf);
	}

	/// <summary>
	/// Builds the booster menu's doubler entry and the run menu's doubler button, each under a menu
	/// that starts hidden.
	/// </summary>
	const string Doubler = @"
new UI/Booster MenuBase
call UI/Booster MenuBase.Deactivate
new UI/Booster/Double IAPItemEntry DoubleMoneyButton
new UI/Booster/Double/Price UILabel
set UI/Booster/Double IAPItemEntry.priceLabel @UI/Booster/Double/Price:UILabel
new UI/Run MenuBase
call UI/Run MenuBase.Deactivate
new UI/Run/Double InGameDoubleCoinsButton IAPItemEntry";

	[Fact]
	public void CoinDoublerIsOfferedUntilBought() {
		StartWith(Root, Doubler);
		Run("call UI/Booster MenuBase.Show");
		Assert.Equal("6 yuan", Text("UI/Booster/Double/Price"));
		NativeSdk.U3dPlugin.paymentSucceeds = true;
		// With the payment flag set, one tap pays for and grants the doubler.
		Tap("UI/Booster/Double");
		Assert.True(player.OwnsItem((int)ConsumableItemIDs.COIN_DOUBLER));
		Assert.Equal("Gold Doubler", Text("UI/Finished/Label"));
		Run("call UI/Booster MenuBase.Deactivate", "call UI/Booster MenuBase.Show");
		Assert.False(Find("UI/Booster/Double").activeSelf);
		// HaveCoinDoubler stays false after the purchase and turns true only once LoadLocalPlayer
		// reloads the player.
		Assert.False(MainController.instance.HaveCoinDoubler);
		MainController.instance.LoadLocalPlayer();
		Assert.True(MainController.instance.HaveCoinDoubler);
	}

	/* The run's doubler button: hidden in the tutorial and once a doubler is owned; a tap starts its purchase. */
	[Theory]
	[InlineData(true, false, false)]
	[InlineData(false, false, true)]
	[InlineData(false, true, false)]
	public void InGameDoublerButtonShowsOutsideTheTutorialWithoutADoubler(bool tutorial, bool owned, bool shown) {
		StartWith(Root, Doubler);
		// Both conditions are set before the run menu is shown, which is when the button is read.
		Prefs.SetValue("tutorial", tutorial);
		if (owned) player.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(60015), 1);
		Run("call UI/Run MenuBase.Show");
		Assert.Equal(shown, Find("UI/Run/Double").activeSelf);
		if (shown) {
			Tap("UI/Run/Double");
			// The payment flag is false here, so the tap must leave the doubler unowned and the
			// loading overlay closed.
			Assert.False(player.OwnsItem(60015));
			Assert.False(Find("UI/Loading").activeSelf);
		}
	}

	/* With neither pack of the not-enough popup offered (the large diamond bag hidden from the shop), the popup opens without an error, and its button starts no purchase. */
	[Fact]
	public void NotEnoughPopupWithoutItsPackStartsNoPurchase() {
		StartWith(Root, Shop, @"
new UI/NotEnoughCash/Offer CantBuyCoinButton
new UI/NotEnoughCash/Offer/Sprite UISlicedSprite
set UI/NotEnoughCash/Offer CantBuyCoinButton.packageSprite @UI/NotEnoughCash/Offer/Sprite:UISlicedSprite
set UI/NotEnoughCash/Offer CantBuyCoinButton.DoubleSprite @UI/NotEnoughCash/Offer/Sprite");
		// Hiding pack 150003 from the shop leaves the popup without an offer; the popup must still
		// open, and its tap must start nothing.
		DescriptionDatabase.FindDescription<IAPDescription>(150003).hideInShop = true;
		Run("click UI/Home/Plus", "click " + Row + "10");
		Assert.True(Find("UI/NotEnoughCash").activeSelf);
		Tap("UI/NotEnoughCash/Offer");
		Assert.False(Find("UI/Loading").activeSelf);
		// Any log line that starts with "Error: " fails the test.
		Assert.DoesNotContain(log, line => line.StartsWith("Error: "));
	}
}
