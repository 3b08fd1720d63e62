/*
 * Builds a bare menu hierarchy under UI in the constructor with Run commands, then drives it with
 * clicks and frame waits. Each test checks the player's helpers, cash and charges
 * (iHelpSpriteCount) along with which objects are active. In these commands "new path Components"
 * makes an object, "set path Component.field @other" links it and "call" invokes a method; an
 * object must exist before a set refers to it. Fields and the popup loop apply the same wiring in
 * bulk. StartRun adds a MainGame with its player and the HUD help button for the in-run tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/* The helpers (support characters): the helper menu with its mystery box, the helper popups with
 * their select and deselect buttons, and the help button of a run. */
public class SupportCharacterTests : GameTest
{
	/// <summary>
	/// Started once per test instance; player reads main.localPlayer on each use.
	/// </summary>
	readonly MainController main;
	LocalPlayer player => main.localPlayer;

	public SupportCharacterTests() {
		main = StartGame();
		// Each menu is deactivated right after it is made, so it stays hidden until a click opens
		// it.
		Run("new Events GameEventManager", "new UI UIController Menus", "new UI/Fade UISprite", "set UI Menus.bgfade @UI/Fade",
			"new UI/Achievements MenuBase", "call UI/Achievements MenuBase.Deactivate", "set UI Menus.AchievementMenu @UI/Achievements",
			// the selection screen, with its helper slot and beginner panel
			"new UI/Select MenuBase", "call UI/Select MenuBase.Deactivate",
			"new UI/Select/Slot/Empty", "new UI/Select/Slot/Selected", "new UI/Select/Slot/Icon", "new UI/Select/Slot/Label UILabel",
			"new UI/Select/Slot/Free", "new UI/Select/Slot SupportCharacterButton SupportCharacterGameOverPageButton",
			"new UI/Select/Begin/Top", "new UI/Select/Begin/Right", "new UI/Select/Begin/Fade", "new UI/Select/Begin BeginnerCoursePanel",
			// the helper menu, its mystery box button and the template of its entries
			"new UI/Helpers MenuBase", "call UI/Helpers MenuBase.Deactivate", "new UI/Helpers/Grid UIGrid",
			"new UI/Helpers/Box/Cost", "new UI/Helpers/Box/CostLabel UILabel", "new UI/Helpers/Box/Free", "new UI/Helpers/Title UILabel",
			"new UI/Helpers/Buy1", "new UI/Helpers/Buy2", "new UI/Helpers/Box BuySupportCharacterMysteryBoxButton",
			"new UI/Helpers/Back SupportCharacterBackButton", "new UI/Helpers GridScroller SupportCharacterMenu",
			"new UI/Helpers/Entry/Icon", "new UI/Helpers/Entry SupportCharacterMenuEntry BoxCollider",
			"new UI/HelpSprites MenuBase", "call UI/HelpSprites MenuBase.Deactivate", "new UI/HelpSprites HelpSpritePopupmenu IAPPromoPopup LittleHelperPopup",
			"new UI/NoCash MenuBase", "call UI/NoCash MenuBase.Deactivate", "new UI/NoCash NotEnoughResourcePopup",
			"new UI/HelpIn", "new UI/HelpOut");
		Fields("UI/Select/Slot SupportCharacterButton", "EmptyBg Empty", "SelectedBg Selected", "iconContainer Icon", "label Label", "freeLabel Free");
		Fields("UI/Select/Begin BeginnerCoursePanel", "button_top Top", "button_right Right", "screenfade Fade");
		Fields("UI/Helpers/Box BuySupportCharacterMysteryBoxButton", "costIconContainer Cost", "costLabel CostLabel", "freeLabel Free",
			"TitleLabel ../Title", "BuyHelpSpriteButton1 ../Buy1", "BuyHelpSpriteButton2 ../Buy2");
		Fields("UI/Helpers SupportCharacterMenu", "entryGrid Grid", "BuyButton Box", "supportCharacterEntryPrefab Entry");
		// Each "name:Type" gives a child of the entry template and the field of the same name; a
		// name without a type, such as bgSelected, makes a bare object. Entries copied into the
		// grid carry these children, as the Grid/01/bgSelected checks show.
		string entryFields = "nameLabel:UILabel levelLabel:UILabel rareLabel:UILabel bgBlack:UISprite defaultIcon defaultIconRare bgUnselected bgUnselectedRare bgSelected";
		foreach (string field in entryFields.Split(' ')) {
			string[] nameAndType = field.Split(':');
			Run("new UI/Helpers/Entry/" + nameAndType[0] + " " + (nameAndType.Length > 1 ? nameAndType[1] : ""), "set UI/Helpers/Entry SupportCharacterMenuEntry." + nameAndType[0] + " @UI/Helpers/Entry/" + nameAndType[0]);
		}
		Run("set UI/Helpers/Entry SupportCharacterMenuEntry.iconContainer @UI/Helpers/Entry/Icon");
		// The three helper popups share one layout: HelperPopup, then select, deselect and close
		// buttons, then the popup's two button fields.
		foreach (string popup in new[] { "Unlocked", "LevelUp", "Chosen" }) {
			string path = "UI/" + popup;
			HelperPopup(path);
			Run("new " + path + "/SelectButton SupportCharacterUnlockedPopupSelectButton", "new " + path + "/DeselectButton SupportCharacterUnlockedPopupDeselectButton",
				"new " + path + "/Close MenuBackButton");
			Fields(path + " SupportCharacterPopup", "selectButton SelectButton", "deselectButton DeselectButton");
		}
		// Links every menu into Menus, points the slot at the helper menu, and opens the selection
		// screen over UI/Main before a frame runs.
		Run("set UI Menus.supportCharacterMenu @UI/Helpers", "set UI Menus.supportCharacterUnlockedPopup @UI/Unlocked",
			"set UI Menus.supportCharacterLevelUpPopup @UI/LevelUp", "set UI Menus.supportCharacterSelectPopup @UI/Chosen",
			"set UI Menus.beginPanel @UI/Select/Begin", "set UI Menus.HelpSpritePopup @UI/HelpSprites", "set UI Menus.notEnoughCashPopup @UI/NoCash",
			"set UI Menus.HelpIn @UI/HelpIn", "set UI Menus.HelpOut @UI/HelpOut",
			"set UI/Select/Slot SupportCharacterGameOverPageButton.gotoMenu @UI/Helpers", "new UI/Main MenuBase",
			"call UI/Select MenuBase.Activate @UI/Main false false", "frames 1");
		// Hidden so that the help tests can see them turned on.
		Find("HelpIn").SetActive(false);
		Find("HelpOut").SetActive(false);
	}

	/* Sets the component's fields to objects under it: "field child" each. */
	static void Fields(string component, params string[] fields) {
		string[] pathAndType = component.Split(' ');
		foreach (string field in fields) {
			string[] fieldAndChild = field.Split(' ');
			// A child written as "../Name" is a sibling of the component's object. For
			// UI/Helpers/Box, "TitleLabel ../Title" targets UI/Helpers/Title, while "costLabel
			// CostLabel" targets UI/Helpers/Box/CostLabel. Only one leading "../" is handled.
			string target = fieldAndChild[1].StartsWith("../") ? pathAndType[0].Substring(0, pathAndType[0].LastIndexOf('/') + 1) + fieldAndChild[1].Substring(3) : pathAndType[0] + "/" + fieldAndChild[1];
			Run("set " + pathAndType[0] + " " + pathAndType[1] + "." + fieldAndChild[0] + " @" + target);
		}
	}

	/// <summary>
	/// Paths are relative to the root UI object, so they leave out the leading "UI/".
	/// </summary>
	static GameObject Find(string path) => GameObject.Find("UI").transform.Find(path).gameObject;

	SupportCharacterDescription Helper(int id) => DescriptionDatabase.FindDescription<SupportCharacterDescription>(id);

	/// <summary>
	/// Null when the item is missing or is not a SupportCharacter.
	/// </summary>
	SupportCharacter Owned(int id) => player.FindItem(id) as SupportCharacter;

	/* Opens the helper menu from the selection screen's slot; its entries come a frame later. */
	void OpenHelperMenu() => Run("click UI/Select/Slot", "frames 2");

	[Fact]
	public void MysteryBoxIsFreeFirstThenCostsCash() {
		// Before any helper is owned, the slot shows Free and the first box costs nothing; the
		// grid lists three helpers, and the box gives one at level 1 of 5. The next box costs 30
		// cash, and with no cash the NoCash popup opens while the level stays at 1.
		Assert.True(Find("Select/Slot/Free").activeSelf);
		OpenHelperMenu();
		Assert.Equal(3, Find("Helpers/Grid").transform.childCount);
		Run("click UI/Helpers/Box", "frames 1");
		List<SupportCharacter> owned = player.FindAllItemsWithType<SupportCharacter>();
		Assert.Single(owned);
		Assert.Equal(1, owned[0].level);
		Assert.True(Find("Unlocked").activeSelf);
		Assert.Equal("Level 1/5", Text("UI/Unlocked/Level"));
		Assert.Equal("30", Text("UI/Helpers/Box/CostLabel"));

		Run("click UI/Helpers/Box", "frames 1");
		Assert.True(Find("NoCash").activeSelf);
		Assert.Equal(1, owned[0].level);
	}

	[Fact]
	public void BoxGivesALeftHelperAndShowsItsPopup() {
		// Helpers 180001 and 180003 are already at level 5, the top, so the box can only raise
		// 180002 from 1 to 2, spending all 30 cash. Because 180002 was already owned, the LevelUp
		// popup opens.
		player.AddItems(Helper(180001), 5);
		player.AddItems(Helper(180003), 5);
		player.AddItems(Helper(180002), 1);
		player.cash = 30;
		OpenHelperMenu();
		Run("click UI/Helpers/Box", "frames 1");
		Assert.Equal(0, player.cash);
		Assert.Equal(2, Owned(180002).level);
		Assert.True(Find("LevelUp").activeSelf);
	}

	[Fact]
	public void WhenEveryHelperIsAtItsTopTheBoxMakesWayForCharges() {
		// 180002 at level 4 is one step from the top. After the box lifts it to 5 no helper can
		// grow, so the box hides and both charge buttons show.
		player.AddItems(Helper(180001), 5);
		player.AddItems(Helper(180003), 5);
		player.AddItems(Helper(180002), 4);
		player.cash = 30;
		OpenHelperMenu();
		Assert.True(Find("Helpers/Box").activeSelf);
		Run("click UI/Helpers/Box", "frames 1");
		Assert.True(Owned(180002).isMaxLevel);
		Assert.False(Find("Helpers/Box").activeSelf);
		Assert.True(Find("Helpers/Buy1").activeSelf && Find("Helpers/Buy2").activeSelf);
	}

	[Fact]
	public void BoxIsRefusedDuringARun() {
		// With a MainGame present, the box gives nothing and the title text changes instead.
		OpenHelperMenu();
		Run("new Game MainGame", "click UI/Helpers/Box");
		Assert.Empty(player.FindAllItemsWithType<SupportCharacter>());
		Assert.StartsWith("游戏中无法购买小帮手", Text("UI/Helpers/Title"));
	}

	[Theory]
	[InlineData(0, "MM", true)]
	[InlineData(1, "MM", false)]
	[InlineData(0, "CT", false)]
	public void HelperIsSelectedAndDeselected(int charges, string package, bool chargesPopup) {
		// The charge popup shows only in the first case, with zero charges and the MM package; one
		// charge or the CT package keeps it closed.
		player.AddItems(Helper(180002), 2);
		player.iHelpSpriteCount = charges;
		AlvaraHelper.packageType = package;
		OpenHelperMenu();
		Run("click UI/Helpers/Grid/01", "frames 1");
		Assert.True(Find("Chosen").activeSelf);
		Assert.Equal("Level 2/5", Text("UI/Chosen/Level"));
		Run("click UI/Chosen/SelectButton", "frames 1");
		Assert.Same(Helper(180002), player.selectedSupportCharacter);
		Assert.True(Find("Helpers/Grid/01/bgSelected").activeSelf);
		Assert.Equal(chargesPopup, Find("HelpSprites").activeSelf);

		// Reopening an entry that is already selected shows the deselect button in place of the
		// select button.
		Run("click UI/Chosen/Close", "click UI/Helpers/Grid/01", "frames 1");
		Assert.False(Find("Chosen/SelectButton").activeSelf);
		Run("click UI/Chosen/DeselectButton", "frames 1");
		Assert.Null(player.selectedSupportCharacter);
		Assert.False(Find("Helpers/Grid/01/bgSelected").activeSelf);
	}

	/* A run as MainGame.Start leaves it, with the help button on its HUD: only MainGame's Awake runs here, as the
	 * run itself is the run, tutorial and death tests' part. The player runs (its Restart clears the ragdoll); with a helper picked,
	 * the helper is made, not out yet, with its animation child. */
	MainGame StartRun(bool withHelper) {
		Run("new Game MainGame", "new Game/Player CharacterController MonsterController", "new Game/Resume", "new Game/Shadow BlobShadow",
			"set Game MainGame.playerController @Game/Player", "set Game MainGame.resumeCountDownPanel @Game/Resume",
			"set Game MainGame.supportCharacterBlobShadow @Game/Shadow", "set Game/Player MonsterController.ragdollEnabled false",
			"new HUD/Help HelpButton", "new UI/Options MenuBase", "call UI/Options MenuBase.Deactivate", "new UI/Options OptionsMenu",
			"new UI/Bought MenuBase", "call UI/Bought MenuBase.Deactivate", "new UI/Bought PurchaseFinishedMenu",
			"set UI Menus.optionsMenu @UI/Options", "set UI Menus.purchaseFinishedMenu @UI/Bought");
		// The helper is hidden at once, so only the help button's summoning can make it active.
		if (withHelper) {
			Run("new Game/Helper SupportCharacterController", "new Game/Helper/Anim Animator shootingstarAnimControll",
				"set Game MainGame.supportCharacter @Game/Helper", "set Game MainGame.supportCharacter_shoot @Game/Helper/Anim");
			MainGame.instance.supportCharacter.SetActive(false);
		}
		return MainGame.instance;
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void HelpButtonSpendsAChargeToBringTheHelper(int charges) {
		// With one charge, the helper comes out, HelpIn shows and the charge moves to
		// UsedHelperCount. With none, the charge popup opens and pauses the game, and both counts
		// stay at 0.
		MainGame game = StartRun(true);
		player.iHelpSpriteCount = charges;
		Run("click HUD/Help");
		Assert.Equal(charges > 0, game.supportCharacter.activeSelf);
		Assert.Equal(charges > 0, Find("HelpIn").activeSelf);
		Assert.Equal((0, charges), (player.iHelpSpriteCount, player.UsedHelperCount));
		Assert.Equal(charges == 0, Find("HelpSprites").activeSelf);
		Assert.Equal(charges == 0, game.gamePaused);

		// Once 10 charges are set, the charge popup is inactive in both cases.
		player.iHelpSpriteCount = 10;
		Assert.False(Find("HelpSprites").activeSelf);
	}

	[Fact]
	public void HelpButtonWithoutAHelperOpensTheMenuAndBringsThePickedOne() {
		player.AddItems(Helper(180002), 1);
		OpenHelperMenu();
		// Going back closes the menu before the run. Picking 180002 during the run makes the Robot
		// prefab with its Model child, named Robot(Clone).
		Run("click UI/Helpers/Back", "prefab Helpers/Ingame/Robot SupportCharacterController", "new Robot/Model");
		MainGame game = StartRun(false);
		Run("click HUD/Help");
		Assert.True(Find("Helpers").activeSelf);
		Assert.True(game.gamePaused);

		Run("click UI/Helpers/Grid/01", "click UI/Chosen/SelectButton");
		Assert.Equal("Robot(Clone)", game.supportCharacter.name);
		Assert.Same(Owned(180002), game.selectedSupportCharacter);
		Assert.Same(game.playerController, game.supportCharacter.GetComponent<SupportCharacterController>().followingTarget);

		// The picked helper is summoned like one picked before the run.
		game.supportCharacter.SetActive(false);
		player.iHelpSpriteCount = 1;
		Run("click HUD/Help");
		Assert.True(game.supportCharacter.activeSelf);
		Assert.Equal(0, player.iHelpSpriteCount);
	}

	[Fact]
	public void HelperTimerSpriteDrainsInFortySecondsThenHides() {
		// After 600 frames the fill is near half, so the full drain takes about 1200 frames. The
		// 610 further frames (1210 in all) pass its end, when the sprite hides and the fill is
		// back at 1.
		Run("new HUD/Help/Timer UISprite HelpSpriteAnimation", "frames 600");
		UISprite timer = GameObject.Find("HUD").transform.Find("Help/Timer").GetComponent<UISprite>();
		Assert.InRange(timer.fillAmount, 0.45f, 0.55f);
		Run("frames 610");
		Assert.False(timer.gameObject.activeSelf);
		Assert.Equal(1f, timer.fillAmount);
	}
}
