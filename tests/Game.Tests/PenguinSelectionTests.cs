/*
 * Drives the penguin selection screen end to end. Scene builds every menu, popup, prefab and
 * clothing template the screen wires into Menus, and Clothing adds the CustomizationMenu
 * afterwards. OpenSelection runs both, and between them it can add child parts to the Bradevio
 * selection prefab. Each test starts its own game in the constructor and sets coins, cash, energy
 * or friend energy on the LocalPlayer. It then clicks through the screen with Run commands and
 * checks the player's items and balances and which objects can still be found. GameObject.Find
 * returns only active objects, so Shown also tells which menus were opened or hidden.
 */
using UnityEngine;
using Xunit;

/* The character selection screen: choose, buy and level up a penguin, its energy, its clothing. */
public class PenguinSelectionTests : GameTest
{
	/* The screen's objects as the scene holds them; popups start closed. */
	internal static readonly string[] Scene = {
		"new Main BradevioMainController", "new Events GameEventManager", "new UI UIController Menus", "new UI/Resources",
		"set UI Menus.resourcePanel @UI/Resources",
		"new UI/NotEnoughCoins MenuBase NotEnoughResourcePopup", "new UI/NotEnoughCash MenuBase NotEnoughResourcePopup",
		"new UI/BuyEnergy MenuBase BuyEnergyMenu", "new UI/Confirm MenuBase PurchaseConfirmMenu", "new UI/Boosters MenuBase BoosterSelectionMenu",
		"new UI/Boosters/Grid UIGrid", "set UI/Boosters BoosterSelectionMenu.grid @UI/Boosters/Grid",
		"call UI/NotEnoughCoins MenuBase.Deactivate", "call UI/NotEnoughCash MenuBase.Deactivate", "call UI/BuyEnergy MenuBase.Deactivate",
		"call UI/Confirm MenuBase.Deactivate", "call UI/Boosters MenuBase.Deactivate",
		"new UI/BuyEnergy/Buy BuyEnergyButton", "new UI/BuyEnergy/Buy/Cost UILabel", "new UI/BuyEnergy/Buy/CostIcon",
		"new UI/BuyEnergy/Convert ConvertEnergyButton", "new UI/BuyEnergy/Convert/Text UILabel", "new UI/BuyEnergy/Convert/Cost UILabel",
		"new UI/BuyEnergy/FriendEnergy UILabel FriendEnergyLabel", "new UI/Confirm/Label UILabel",
		"set UI/BuyEnergy/Buy BuyEnergyButton.costLabel @UI/BuyEnergy/Buy/Cost",
		"set UI/BuyEnergy/Buy BuyEnergyButton.costIconContainer @UI/BuyEnergy/Buy/CostIcon",
		"set UI/BuyEnergy/Convert ConvertEnergyButton.descriptionLabel @UI/BuyEnergy/Convert/Text",
		"set UI/BuyEnergy/Convert ConvertEnergyButton.costLabel @UI/BuyEnergy/Convert/Cost", "set UI/Confirm PurchaseConfirmMenu.label @UI/Confirm/Label",
		"set UI Menus.notEnoughCoinsPopup @UI/NotEnoughCoins", "set UI Menus.notEnoughCashPopup @UI/NotEnoughCash",
		"set UI Menus.buyEnergyMenu @UI/BuyEnergy", "set UI Menus.purchaseConfirmMenu @UI/Confirm", "set UI Menus.boosterSelectionMenu @UI/Boosters",
		// The popups the selection menu may show on entry (ShowPopups), closed.
		"new UI/Begin MenuBase", "new UI/LastChance MenuBase", "new UI/Doubler MenuBase", "new UI/Phone MenuBase",
		"call UI/Begin MenuBase.Deactivate", "call UI/LastChance MenuBase.Deactivate", "call UI/Doubler MenuBase.Deactivate", "call UI/Phone MenuBase.Deactivate",
		"new UI/Begin BeginnerCoursePanel", "new UI/LastChance StarterPackPopup", "new UI/Doubler CoinDoublerPopup", "new UI/Phone SubmitPhonePopup SubmitPhone",
		"new UI/NewYear JinQiHuoDongPopup", "new Stamps StampCardManager", "set UI/Phone SubmitPhonePopup.submitPhone @UI/Phone",
		"set UI Menus.beginPanel @UI/Begin", "set UI Menus.lastChanceStarterPackPopup @UI/LastChance", "set UI Menus.coinDoublerPopup @UI/Doubler",
		"set UI Menus.submitPhonePopup @UI/Phone", "set UI Menus.newYearPackage @UI/NewYear",
		"new UI/Package MenuBase GameOverPackagePopup", "call UI/Package MenuBase.Deactivate", "new UI/Package/Button GameOverPackageButton",
		"new UI/Package/Button/Double", "new UI/Package/Button/Role UILabel", "new UI/Package/Button/Sprite UISlicedSprite",
		"new UI/Package/Button/RoseSprite UISlicedSprite", "new UI/Package/Button/Text UILabel", "new UI/Package/Exit",
		"set UI/Package/Button GameOverPackageButton.DoubleSprite @UI/Package/Button/Double",
		"set UI/Package/Button GameOverPackageButton.labSuperBradevio @UI/Package/Button/Role",
		"set UI/Package/Button GameOverPackageButton.packageSprite @UI/Package/Button/Sprite",
		"set UI/Package/Button GameOverPackageButton.packageRoseSprite @UI/Package/Button/RoseSprite",
		"set UI/Package/Button GameOverPackageButton.labcontent @UI/Package/Button/Text",
		"set UI/Package/Button GameOverPackageButton.exitButton @UI/Package/Exit",
		"set UI/Package GameOverPackagePopup.gameoverPackageButton1 @UI/Package/Button", "set UI Menus.GameOverPackagePopup @UI/Package",
		"new UI/Selection MenuBase PenguinSelectionMenu", "new UI/Selection/Upgrade",
		"new UI/Selection/Upgrade/Score UILabel ScoreMultiplierStatUpgradeEntry", "new UI/Selection/Upgrade/Magnet UILabel MagnetStatUpgradeEntry",
		"set UI/Selection/Upgrade/Score ScoreMultiplierStatUpgradeEntry.statLabel @UI/Selection/Upgrade/Score",
		"set UI/Selection/Upgrade/Magnet MagnetStatUpgradeEntry.statLabel @UI/Selection/Upgrade/Magnet",
		"new UI/Selection/Upgrade/Level LevelUpgradeButton", "new UI/Selection/Upgrade/Level/Label UILabel",
		"new UI/Selection/Upgrade/Level/Cost UILabel", "new UI/Selection/Upgrade/Level/CostIcon", "new UI/Selection/Upgrade/Arrow",
		"set UI/Selection/Upgrade/Level LevelUpgradeButton.levelLabel @UI/Selection/Upgrade/Level/Label",
		"set UI/Selection/Upgrade/Level LevelUpgradeButton.costLabel @UI/Selection/Upgrade/Level/Cost",
		"set UI/Selection/Upgrade/Level LevelUpgradeButton.costIconContainer @UI/Selection/Upgrade/Level/CostIcon",
		"set UI/Selection/Upgrade/Level LevelUpgradeButton.upgradeArrow @UI/Selection/Upgrade/Arrow",
		"set UI/Selection/Upgrade/Level LevelUpgradeButton.upgradeEntries @UI/Selection/Upgrade/Score:ScoreMultiplierStatUpgradeEntry,@UI/Selection/Upgrade/Magnet:MagnetStatUpgradeEntry",
		"new UI/Selection/DefaultStat", "new UI/Selection/DefaultStat/Icon", "new UI/Selection/DefaultStat/Label UILabel",
		"new UI/Selection/Energy", "new UI/Selection/Energy/Timer UILabel",
		"new UI/Selection/Energy/0 Animation", "new UI/Selection/Energy/1 Animation", "new UI/Selection/Energy/2 Animation", "new UI/Selection/Energy/3 Animation",
		"new UI/Selection/Energy/4 Animation", "new UI/Selection/Energy/5 Animation", "new UI/Selection/Energy/6 Animation", "new UI/Selection/Energy/7 Animation",
		"set UI/Selection PenguinSelectionMenu.energyIcons @UI/Selection/Energy/0,@UI/Selection/Energy/1,@UI/Selection/Energy/2,@UI/Selection/Energy/3,@UI/Selection/Energy/4,@UI/Selection/Energy/5,@UI/Selection/Energy/6,@UI/Selection/Energy/7",
		"new UI/Selection/Buy BuyPenguinButton", "new UI/Selection/Buy/Cost UILabel", "new UI/Selection/Buy/CostIcon",
		"set UI/Selection/Buy BuyPenguinButton.costLabel @UI/Selection/Buy/Cost",
		"set UI/Selection/Buy BuyPenguinButton.costIconContainer @UI/Selection/Buy/CostIcon",
		"new UI/Selection/BuyInShop BuyPenguinCoinShopButton", "new UI/Selection/Play ReadyButton",
		"new UI/Selection/Right SelectRightButton", "new UI/Selection/Left SelectLeftButton",
		"set UI/Selection PenguinSelectionMenu.upgradePanel @UI/Selection/Upgrade",
		"set UI/Selection PenguinSelectionMenu.statUpgradeEntries @UI/Selection/Upgrade/Score:ScoreMultiplierStatUpgradeEntry,@UI/Selection/Upgrade/Magnet:MagnetStatUpgradeEntry",
		"set UI/Selection PenguinSelectionMenu.levelUpgradeButton @UI/Selection/Upgrade/Level",
		"set UI/Selection PenguinSelectionMenu.defaultStatPanel @UI/Selection/DefaultStat",
		"set UI/Selection PenguinSelectionMenu.defaultStatIconContainer @UI/Selection/DefaultStat/Icon",
		"set UI/Selection PenguinSelectionMenu.defaultStatLabel @UI/Selection/DefaultStat/Label",
		"set UI/Selection PenguinSelectionMenu.energyPanel @UI/Selection/Energy",
		"set UI/Selection PenguinSelectionMenu.energyTimerLabel @UI/Selection/Energy/Timer",
		"set UI/Selection PenguinSelectionMenu.buyPenguinButton @UI/Selection/Buy",
		"set UI/Selection PenguinSelectionMenu.buyPenguinCoinShopButton @UI/Selection/BuyInShop",
		"set UI/Selection PenguinSelectionMenu.playButton @UI/Selection/Play",
		"set UI/Selection PenguinSelectionMenu.rightButton @UI/Selection/Right", "set UI/Selection PenguinSelectionMenu.leftButton @UI/Selection/Left",
		"set UI Menus.penguinSelectionMenu @UI/Selection",
		"prefab CharacterSelection/selection_penguin SelectionPenguinController", "prefab Penguins/Selection/Bradevio Animation",
		"prefab Penguins/Selection/Poby Animation", "prefab Penguins/Selection/Tongtong Animation", "prefab Penguins/Selection/SuperBradevio Animation",
		"new Scene/Camera Camera", "new Scene/Selection PlayerSelectionScene BoxCollider",
		"set Scene/Selection PlayerSelectionScene.targetCamera @Scene/Camera",
		// The clothing grid on the selection menu; its entry template waits in an inactive holder.
		"new Templates MenuBase", "call Templates MenuBase.Deactivate", "new Templates/Item ClothingItemEntry", "new Templates/Item/Bg UISprite",
		"new Templates/Item/Name UILabel", "new Templates/Item/Cost UILabel", "new Templates/Item/Lock", "new Templates/Item/Icon",
		"new Templates/Item/Buy ClothingItemBuyButton", "set Templates/Item/Bg UISprite.spriteName PowerupContainer",
		"set Templates/Item ClothingItemEntry.buttonBackgroundSprite @Templates/Item/Bg", "set Templates/Item ClothingItemEntry.nameLabel @Templates/Item/Name",
		"set Templates/Item ClothingItemEntry.costLabel @Templates/Item/Cost", "set Templates/Item ClothingItemEntry.lockIcon @Templates/Item/Lock",
		"set Templates/Item ClothingItemEntry.iconContainer @Templates/Item/Icon", "set Templates/Item ClothingItemEntry.buyButton @Templates/Item/Buy",
		"new UI/Selection/Clothes UIPanel UIDraggablePanel", "new UI/Selection/Clothes/Grid UIGrid",
	};

	/* The clothing menu starts after the selection scene, as the penguin it dresses is chosen there. */
	static readonly string[] Clothing = {
		"frames 1", "new UI/Selection CustomizationMenu", "set UI/Selection CustomizationMenu.clothingItemButtonPrefab @Templates/Item", "frames 1",
	};

	/// <summary>
	/// This is the LocalPlayer of the game started for this test; tests change its balances
	/// directly, before or after opening the screen.
	/// </summary>
	readonly LocalPlayer player;

	/// <summary>
	/// xUnit creates a new instance for each test, so every test gets its own started game and
	/// player.
	/// </summary>
	public PenguinSelectionTests() {
		player = StartGame().localPlayer;
	}

	/// <summary>
	/// Tests compare these descriptions with Assert.Same, which holds only while the database hands
	/// back one instance per id.
	/// </summary>
	static PenguinDescription Penguin(int id) {
		return DescriptionDatabase.FindDescription<PenguinDescription>(id);
	}

	/// <summary>
	/// The as cast gives null when the item found is not a PenguinItem.
	/// </summary>
	PenguinItem Owned(int id) {
		return player.FindItem(id) as PenguinItem;
	}

	/// <summary>
	/// True only for an active object at that path, because GameObject.Find skips inactive ones.
	/// </summary>
	static bool Shown(string path) {
		return GameObject.Find(path) != null;
	}

	/* Opens the screen; the Bradevio model gets these parts (the art's clothing). */
	void OpenSelection(params string[] parts) {
		// The parts are parented to the loaded Bradevio prefab after Scene has declared the
		// prefabs and before Clothing starts CustomizationMenu, so the dressed model has them when
		// clothing is applied.
		Run(Scene);
		foreach (string part in parts) {
			new GameObject(part).transform.parent = ((GameObject)Resources.Load("Penguins/Selection/Bradevio")).transform;
		}
		Run(Clothing);
		// Entries are renamed only after Clothing's frames have filled the grid.
		NameClothingEntries();
	}

	/* The clothing entries are named after their items, so that a tap can find them. */
	static void NameClothingEntries() {
		// GetComponentsInChildren without includeInactive returns only active entries, so inactive
		// ones keep their template names; the test that switches penguins calls this again.
		foreach (ClothingItemEntry entry in GameObject.Find("UI/Selection/Clothes/Grid").GetComponentsInChildren<ClothingItemEntry>()) {
			entry.name = entry.clothingItemDescription.name;
		}
	}

	// Choose a penguin
	[Fact]
	public void ChoosingAnOwnedPenguinKeepsItAsLastSelected() {
		// Penguin 70002 is given before the screen opens, so one step left from the starting 70001
		// lands on an owned penguin.
		player.AddItem(Penguin(70002).CreateItem());
		OpenSelection();
		Assert.Same(Penguin(70001), PlayerSelectionScene.instance.selectedPenguinDescription);
		Run("click UI/Selection/Left", "frames 1");
		Assert.Same(Penguin(70002), PlayerSelectionScene.instance.selectedPenguinDescription);
		// The default stat label of 70002 must end with its gold bonus.
		Assert.EndsWith("gold +10.0%", Text("UI/Selection/DefaultStat/Label"));
		// Play on an owned penguin opens the booster menu, closes the selection and stores the
		// choice as lastSelectedPenguin.
		Run("click UI/Selection/Play", "frames 1");
		Assert.True(Shown("UI/Boosters"));
		Assert.False(Shown("UI/Selection"));
		Assert.Same(Penguin(70002), player.lastSelectedPenguin);
	}

	[Fact]
	public void AnUnownedChoiceIsNotKept() {
		OpenSelection();
		// Without 70002 owned, one step left shows Buy in place of Play.
		Run("click UI/Selection/Left", "frames 1");
		Assert.True(Shown("UI/Selection/Buy"));
		Assert.False(Shown("UI/Selection/Play"));
		// The menu is closed from code; lastSelectedPenguin must still hold 70001.
		Menus.instance.penguinSelectionMenu.menuBase.Deactivate();
		Assert.Same(Penguin(70001), player.lastSelectedPenguin);
	}

	// Buy a penguin
	[Theory]
	[InlineData(1, 3500, 0, 500, 0)]
	[InlineData(2, 0, 35, 0, 5)]
	public void BuyingAPenguinAddsItAndTakesTheCost(int lefts, int coins, int cash, int coinsLeft, int cashLeft) {
		// Row one takes one step left with 3500 coins and leaves 500, so that penguin costs 3000
		// coins. Row two takes two steps with 35 cash and leaves 5, so it costs 30 cash. The other
		// balance starts at 0 and stays there.
		player.coins = coins;
		player.cash = cash;
		OpenSelection();
		// The steps run without frames, and the selected description is read straight after them.
		for (int i = 0; i < lefts; i++) Run("click UI/Selection/Left");
		PenguinDescription penguin = PlayerSelectionScene.instance.selectedPenguinDescription;
		// After the buy, Play replaces Buy on that penguin.
		Run("click UI/Selection/Buy", "frames 1");
		Assert.True(player.OwnsItem(penguin));
		Assert.Equal(coinsLeft, player.coins);
		Assert.Equal(cashLeft, player.cash);
		Assert.True(Shown("UI/Selection/Play"));
		Assert.False(Shown("UI/Selection/Buy"));
	}

	[Theory]
	[InlineData(1, "UI/NotEnoughCoins", ResourceType.Gold)]
	[InlineData(2, "UI/NotEnoughCash", ResourceType.Gems)]
	public void APlayerWhoCannotPayIsSentToTheNotEnoughMenu(int lefts, string popup, ResourceType resource) {
		// With the starting balances, the same one and two steps reach penguins the player cannot
		// pay. The popup that opens matches the currency and has the selection menu as its
		// prevMenu.
		OpenSelection();
		for (int i = 0; i < lefts; i++) Run("click UI/Selection/Left");
		Run("click UI/Selection/Buy", "frames 1");
		Assert.False(player.OwnsItem(PlayerSelectionScene.instance.selectedPenguinDescription));
		Assert.Equal(resource, GameObject.Find(popup).GetComponent<NotEnoughResourcePopup>().resourceType);
		Assert.Same(Menus.instance.penguinSelectionMenu.menuBase, GameObject.Find(popup).GetComponent<MenuBase>().prevMenu);
	}

	[Fact]
	public void ATimeLimitedPenguinShowsItsLastDay() {
		// Scene and Clothing run apart here, so the time-limited label can be built and wired to
		// the Buy button between them.
		Run(Scene);
		Run("new UI/Selection/Buy/Until UILabel", "set UI/Selection/Buy BuyPenguinButton.timeLimitedLabel @UI/Selection/Buy/Until",
			"set UI/Selection/Buy BuyPenguinButton.timeLimitedLabelContainer @UI/Selection/Buy/Until");
		Run(Clothing);
		// The penguin one step left has no end date, so the label stays hidden; the one two steps
		// left shows its last day.
		Run("click UI/Selection/Left", "frames 1");
		Assert.False(Shown("UI/Selection/Buy/Until"));
		Run("click UI/Selection/Left", "frames 1");
		Assert.Equal("Only until December 31!", Text("UI/Selection/Buy/Until"));
	}

	[Fact]
	public void APenguinOnlySoldAsAnOfferOpensTheOfferWhichStaysUnpaid() {
		OpenSelection();
		// Three steps left reach a penguin with no Buy button; BuyInShop opens the package popup
		// naming it.
		Run("click UI/Selection/Left", "click UI/Selection/Left", "click UI/Selection/Left", "frames 1");
		Assert.False(Shown("UI/Selection/Buy"));
		Run("click UI/Selection/BuyInShop", "frames 1");
		Assert.Equal("Unlock Super Bradevio", Text("UI/Package/Button/Role"));
		// Clicking the offer and running two frames still leaves 70014 unowned.
		Run("click UI/Package/Button", "frames 2");
		Assert.False(player.OwnsItem(70014));
	}

	// Level up a penguin
	[Fact]
	public void LevellingUpTakesTheCostAndRaisesTheStatsUpToTheLastLevel() {
		// 2100 coins cover both upgrades: level 2 costs 500 (2100 to 1600), and level 3 costs the
		// shown 1500 (1600 to 100).
		player.coins = 2100;
		OpenSelection();
		Assert.Equal("Upgrade to level 2", Text("UI/Selection/Upgrade/Level/Label"));
		Assert.Equal("+5.0%", Text("UI/Selection/Upgrade/Score"));
		// The magnet text is stored only so the test can show that it has changed by level 3,
		// without tying it to a value.
		string magnet = Text("UI/Selection/Upgrade/Magnet");
		Run("click UI/Selection/Upgrade/Level", "frames 1");
		Assert.Equal(2, Owned(70001).level);
		Assert.Equal(1600, player.coins);
		Assert.Equal("+10.0%", Text("UI/Selection/Upgrade/Score"));
		Assert.Equal("1500", Text("UI/Selection/Upgrade/Level/Cost"));
		Run("click UI/Selection/Upgrade/Level", "frames 1");
		Assert.Equal(3, Owned(70001).level);
		Assert.Equal(100, player.coins);
		Assert.NotEqual(magnet, Text("UI/Selection/Upgrade/Magnet"));
		// At the last level the upgrade button is hidden.
		Assert.False(Shown("UI/Selection/Upgrade/Level"));
	}

	[Fact]
	public void LevellingUpWithoutTheCostOpensTheNotEnoughMenu() {
		// 499 is one coin under the 500 for level 2, so nothing is taken and the coins popup
		// opens.
		player.coins = 499;
		OpenSelection();
		Run("click UI/Selection/Upgrade/Level", "frames 1");
		Assert.Equal(1, Owned(70001).level);
		Assert.Equal(499, player.coins);
		Assert.True(Shown("UI/NotEnoughCoins"));
	}

	// Penguin energy
	[Fact]
	public void APenguinWithoutEnergyGetsItsHeartsBought() {
		player.cash = 5;
		OpenSelection();
		// Energy is emptied after opening, so Play opens BuyEnergy in place of the boosters.
		Owned(70001).energy = 0;
		Run("click UI/Selection/Play", "frames 1");
		Assert.False(Shown("UI/Boosters"));
		// The refill costs 2 cash, taking 5 to 3 once confirmed; energy returns to 5, the menu
		// closes, and Play then reaches the boosters.
		Assert.Equal("2", Text("UI/BuyEnergy/Buy/Cost"));
		Run("click UI/BuyEnergy/Buy", "frames 1");
		Assert.Equal("Refill the hearts for 2 diamonds?", Text("UI/Confirm/Label"));
		// Confirm is called on the PurchaseConfirmMenu directly, not through a click.
		Run("call UI/Confirm PurchaseConfirmMenu.Confirm", "frames 1");
		Assert.Equal(5, Owned(70001).energy);
		Assert.Equal(3, player.cash);
		Assert.False(Shown("UI/BuyEnergy"));
		Run("click UI/Selection/Play", "frames 1");
		Assert.True(Shown("UI/Boosters"));
	}

	[Fact]
	public void HeartsCannotBeBoughtWithoutTheCash() {
		// One cash is below the cost of 2, so the buy skips the confirm and opens the
		// not-enough-cash popup with energy still 0.
		player.cash = 1;
		OpenSelection();
		Owned(70001).energy = 0;
		Run("click UI/Selection/Play", "click UI/BuyEnergy/Buy", "frames 1");
		Assert.False(Shown("UI/Confirm"));
		Assert.True(Shown("UI/NotEnoughCash"));
		Assert.Equal(0, Owned(70001).energy);
	}

	[Fact]
	public void FriendEnergyConvertsIntoTheMissingHearts() {
		// Friend energy goes from 6 to 1 while energy goes from 0 to 5, so one friend energy is
		// spent per missing heart.
		player.friendEnergy = 6;
		OpenSelection();
		Owned(70001).energy = 0;
		Run("click UI/Selection/Play", "frames 1");
		Assert.Equal("6/6", Text("UI/BuyEnergy/FriendEnergy"));
		Assert.Equal("6", Text("UI/BuyEnergy/Convert/Cost"));
		Run("click UI/BuyEnergy/Convert", "frames 1");
		Assert.Equal(5, Owned(70001).energy);
		Assert.Equal(1, player.friendEnergy);
		Assert.False(Shown("UI/BuyEnergy"));
	}

	[Fact]
	public void HeartsComeBackOneAtATimeWhileTheMenuIsOpen() {
		OpenSelection();
		// One frame runs with energy 2 before DateTimeManager's timeOffset is set to 1300. The
		// next frame must show 4 hearts and the wait for the next one.
		Owned(70001).energy = 2;
		Run("frames 1");
		DateTimeManager.instance.timeOffset = 1300;
		Run("frames 1");
		Assert.Equal(4, Owned(70001).energy);
		Assert.Equal("One more in 8m", Menus.instance.penguinSelectionMenu.energyTimerLabel.text);
	}

	// Penguin clothing
	[Fact]
	public void ClothingIsBoughtOwnedAndWornOnTheSelectionPenguin() {
		// 300 coins match the scarf entry's shown cost, so buying it leaves 0.
		player.coins = 300;
		// The model checked below is the first child of the selected penguin's controller, which
		// carries the added goggles and scarf parts.
		OpenSelection("goggles", "scarf");
		Transform model = PlayerSelectionScene.instance.selectedPenguinController.transform.GetChild(0);
		// At the start, item 71001 is in use and the scarf part is off.
		Assert.True(player.IsItemUsed(DescriptionDatabase.FindDescription<ItemDescription>(71001)));
		Assert.Equal("300", Text("UI/Selection/Clothes/Grid/ClothingBradevioScarf/Cost"));
		Assert.False(model.Find("scarf").gameObject.activeSelf);
		// A tap on an entry only previews it: the scarf turns on and nothing is bought.
		Run("click UI/Selection/Clothes/Grid/ClothingBradevioScarf", "frames 1");
		Assert.True(model.Find("scarf").gameObject.activeSelf);
		// Buying 71002 puts it in use in place of 71001, so the goggles part turns off, the scarf
		// stays on and the entry's Buy button hides.
		Run("click UI/Selection/Clothes/Grid/ClothingBradevioScarf/Buy", "frames 1");
		Assert.True(player.OwnsItem(71002));
		Assert.Equal(0, player.coins);
		Assert.True(player.IsItemUsed(DescriptionDatabase.FindDescription<ItemDescription>(71002)));
		Assert.False(player.IsItemUsed(DescriptionDatabase.FindDescription<ItemDescription>(71001)));
		Assert.True(model.Find("scarf").gameObject.activeSelf);
		Assert.False(model.Find("goggles").gameObject.activeSelf);
		Assert.False(Shown("UI/Selection/Clothes/Grid/ClothingBradevioScarf/Buy"));
	}

	[Fact]
	public void OwnedClothingIsTakenOffAndPutOnAgain() {
		OpenSelection("goggles", "scarf");
		Transform model = PlayerSelectionScene.instance.selectedPenguinController.transform.GetChild(0);
		// Two taps on the owned, worn goggles entry take it off and put it back on; 71001 is in
		// use again at the end.
		Run("click UI/Selection/Clothes/Grid/ClothingBradevioGoggles", "frames 1");
		Assert.False(model.Find("goggles").gameObject.activeSelf);
		Run("click UI/Selection/Clothes/Grid/ClothingBradevioGoggles", "frames 1");
		Assert.True(model.Find("goggles").gameObject.activeSelf);
		Assert.True(player.IsItemUsed(DescriptionDatabase.FindDescription<ItemDescription>(71001)));
	}

	/* An entry shown again refreshes its icon in place of adding another. */
	[Fact]
	public void AClothingEntryShownAgainKeepsOneIcon() {
		OpenSelection();
		const string entry = "UI/Selection/Clothes/Grid/ClothingBradevioGoggles";
		// Turning the entry off and on runs its show path a second time, and the Icon child must
		// still hold exactly one icon.
		Run("call " + entry + " GameObject.SetActive false", "call " + entry + " GameObject.SetActive true", "frames 1");
		Assert.Equal(1, GameObject.Find(entry + "/Icon").transform.childCount);
	}

	[Fact]
	public void AClothingPreviewEndsWithoutABuyWhenTheCoinsAreShort() {
		// 299 is one coin short of the 300 the scarf costs.
		player.coins = 299;
		OpenSelection("goggles", "scarf");
		Transform model = PlayerSelectionScene.instance.selectedPenguinController.transform.GetChild(0);
		// The preview turns the goggles off. After the failed buy, a second tap ends the preview:
		// the goggles come back, the scarf goes off and the coins stay at 299.
		Run("click UI/Selection/Clothes/Grid/ClothingBradevioScarf", "frames 1");
		Assert.False(model.Find("goggles").gameObject.activeSelf);
		Run("click UI/Selection/Clothes/Grid/ClothingBradevioScarf/Buy", "frames 1");
		Assert.False(player.OwnsItem(71002));
		Run("click UI/Selection/Clothes/Grid/ClothingBradevioScarf", "frames 1");
		Assert.False(model.Find("scarf").gameObject.activeSelf);
		Assert.True(model.Find("goggles").gameObject.activeSelf);
		Assert.Equal(299, player.coins);
	}

	[Fact]
	public void ALockedPenguinsClothingUnlocksWhenThePenguinIsBought() {
		// 3000 coins pay for the penguin one step left, whose price the buying test derives; the
		// purchase must unlock its clothing.
		player.coins = 3000;
		OpenSelection();
		Run("click UI/Selection/Left", "frames 1");
		// Switching penguins refills the grid, so the new entries are renamed before they are
		// looked up.
		NameClothingEntries();
		Assert.True(Shown("UI/Selection/Clothes/Grid/ClothingPobyHat/Lock"));
		Run("click UI/Selection/Buy", "frames 1");
		Assert.False(Shown("UI/Selection/Clothes/Grid/ClothingPobyHat/Lock"));
	}
}
