/*
 * Checks five share paths. A game-over screenshot is shared to Weibo, and a newly got helper's
 * popup shares a card to WeChat. The share menu's post buttons are checked, a customized
 * screenshot is saved to the album, and the photo layout is rebuilt each time it shows. The
 * ShareMenu script builds the UI camera and the share menu and wires the menu to
 * Menus.facebookShareMenu; each test adds its own objects after it. Results are read from the
 * screenshot file, the menus' active state and the log lines the native plugin calls write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests : GameTest
{
	/* The UI camera and the share menu (facebookShareMenu) with its Weibo button. */
	static readonly string[] ShareMenu = {
		"new Events GameEventManager", "new UI/Camera Camera", "new UI/Menus Menus",
		"new UI/Menus/Share/Caption UIInput", "new UI/Menus/Share/Screenshot Renderer", "new UI/Menus/Share MenuBase ShareMenu",
		"set UI/Menus/Share ShareMenu.captionInput @UI/Menus/Share/Caption",
		"set UI/Menus/Share ShareMenu.screenshotRenderer @UI/Menus/Share/Screenshot",
		"set UI/Menus Menus.facebookShareMenu @UI/Menus/Share", "call UI/Menus/Share MenuBase.Deactivate",
		"new UI/Menus/Share/Weibo weiboshare",
	};

	/// <summary>
	/// The screenshot path under the test's data folder; both share tests expect this exact path
	/// inside the plugin call's logged arguments.
	/// </summary>
	string Screenshot {
		get { return Path.Combine(dataPath, "temp/screenshot.png"); }
	}

	[Fact]
	public void GameOverScreenshotIsSharedToWeiboAndCounted() {
		StartGame();
		Run(ShareMenu);
		Run("new UI/GameOver/Share weiboShareMenu", "set UI/GameOver/Share weiboShareMenu.gameover true", "click UI/GameOver/Share");
		ShareMenu menu = Menus.instance.facebookShareMenu;
		Assert.True(menu.gameObject.activeSelf);
		// The captured screenshot texture is expected at 960 by 640.
		Assert.Equal(new[] { 960, 640 }, new[] { menu.screenshotTexture.width, menu.screenshotTexture.height });
		// Latin1 maps each byte to one char, so the PNG signature's first byte 0x89 survives the
		// read and the first four chars can be compared.
		Assert.StartsWith("\x89PNG", File.ReadAllText(Screenshot, System.Text.Encoding.Latin1));
		Run("click UI/Menus/Share/Weibo", "frames 2");
		// The logged call carries the caption, which is the caption input's default text, then the
		// screenshot path, each followed by a comma.
		Assert.Contains("zplayhelper.U3dShareToFriendsWeiBo(): " + menu.captionInput.defaultText + "," + Screenshot + ",", log);
		// A statistics event is logged along with the share call.
		Assert.Contains("U3dPlugin.U3dEventStatistics(微博分享成功:)", log);
		// Sending the share closes the menu.
		Assert.False(menu.gameObject.activeSelf);
	}

	/* Shared from the popup of a helper just got: the share card shows the helper, and its text names it. */
	[Fact]
	public void UnlockedHelperCardIsSharedToWeChat() {
		MainController main = StartGame();
		Run(ShareMenu);
		// Builds the photo card panel, whose Level and Stats labels are read back below by child
		// name, and the unlock menu; both are wired into Menus.
		Run("new UI/CameraPhotoLayer Camera", "new UI/Card/Icon", "new UI/Card/Sprite UISprite", "new UI/Card/Helper", "new UI/Card/Title UILabel",
			"new UI/Card/Level UILabel", "new UI/Card/Stats UILabel", "new UI/Card PhotoLayoutSharePanel",
			"set UI/Card PhotoLayoutSharePanel.iconObject @UI/Card/Icon", "set UI/Card PhotoLayoutSharePanel.characterIconSprite @UI/Card/Sprite",
			"set UI/Card PhotoLayoutSharePanel.helperContainer @UI/Card/Helper", "set UI/Card PhotoLayoutSharePanel.titleLabel @UI/Card/Title",
			"set UI/Card PhotoLayoutSharePanel.titleLabe2 @UI/Card/Level", "set UI/Card PhotoLayoutSharePanel.titleLabe3 @UI/Card/Stats",
			"set UI/Menus Menus.PhotoLayoutSahrePanel @UI/Card",
			"new UI/Menus/Unlock MenuBase FeedPostMenu", "set UI/Menus Menus.characterUnlockMenu @UI/Menus/Unlock", "call UI/Menus/Unlock MenuBase.Deactivate");
		HelperPopup("UI/Menus/Helper");
		// The same popup serves as both the unlocked and the level-up helper popup, and its share
		// button is marked as a helper purchase.
		Run("set UI/Menus Menus.supportCharacterUnlockedPopup @UI/Menus/Helper", "set UI/Menus Menus.supportCharacterLevelUpPopup @UI/Menus/Helper",
			"new UI/Menus/Helper/Share weixinShare", "set UI/Menus/Helper/Share weixinShare.buyHelper true");
		// Helper 180001 is added to the player before its popup is shown, as a helper just got.
		SupportCharacter helper = (SupportCharacter)DescriptionDatabase.FindDescription<SupportCharacterDescription>(180001).CreateItem();
		main.localPlayer.AddItem(helper);
		Menus.instance.supportCharacterUnlockedPopup.Show(helper);
		// The share gets six frames before the card, the log and the file are checked.
		Run("click UI/Menus/Helper/Share", "frames 6");
		Transform card = Menus.instance.PhotoLayoutSahrePanel.transform;
		Assert.Equal("Level 1/5", card.Find("Level").GetComponent<UILabel>().text);
		// The stats label ends with a newline after the magnet bonus.
		Assert.Equal("Magnet +10.0%\n", card.Find("Stats").GetComponent<UILabel>().text);
		Assert.Contains("U3dPlugin.U3dEventStatistics(召唤小帮手成功后分享)", log);
		// Find returns null when no such line exists, and the Contains below then fails.
		string share = log.Find(l => l.StartsWith("zplayhelper.U3dShareToFriendsWeiXin(): "));
		Assert.Contains("Balloon", share);
		Assert.EndsWith("," + Screenshot + ",", share);
		Assert.True(File.Exists(Screenshot));
	}

	/* Twitter is not there (its plugin is not in this build): its log-in fails and nothing is posted or counted. */
	[Fact]
	public void PostFromTheShareMenuIsCountedOnlyWhenSent() {
		StartGame();
		Run(ShareMenu);
		// Sina and Twitter are clicked before Facebook; the menu is still open after them, so
		// neither closed it.
		Run("new UI/Menus/Share/Facebook FacebookPostButton", "new UI/Menus/Share/Twitter TwitterPostButton",
			"new UI/Sina SinaButtonClick", "click UI/Sina", "frames 4", "click UI/Menus/Share/Twitter", "frames 1");
		Assert.True(Menus.instance.facebookShareMenu.gameObject.activeSelf);
		Run("click UI/Menus/Share/Facebook", "frames 1");
		Assert.False(Menus.instance.facebookShareMenu.gameObject.activeSelf);
		// Only the Facebook post is counted, with an end-score type; no Twitter share event is
		// logged.
		Assert.Contains("Analytics event: Social_Facebook_Share {Type=End Score}", log);
		Assert.DoesNotContain(log, l => l.Contains("Social_Twitter_Share"));
	}

	[Fact]
	public void CustomizedScreenshotIsSavedToTheAlbum() {
		StartGame();
		Run("new UI/Camera Camera", "new UI/Customize/Photo CustomizeScreenshotButton", "click UI/Customize/Photo");
		// One tap must leave exactly one png in the album folder.
		Assert.Single(Directory.GetFiles(Path.Combine(dataPath, "PhotoAlbum/Bradevio"), "*.png"));
	}

	/* The game over's photo layout (PhotoLayoutPanel) shows the run's penguin each time it is shown. */
	[Fact]
	public void PhotoLayoutShowsThePenguinAgainWhenShownAgain() {
		MainController main = StartGame();
		// MainGame exists but is disabled, so its instance can hold selectedPenguin without
		// playing. Photo stays inactive until the penguin is chosen.
		Run("prefab Penguins/Selection/Bradevio Animation", "new Game MainGame", "set Game MainGame.enabled false",
			"new Photo", "call Photo GameObject.SetActive false", "new Photo/Penguin", "new Photo/Helper", "new Photo PhotoLayoutPanel",
			"set Photo PhotoLayoutPanel.penguinContainer @Photo/Penguin", "set Photo PhotoLayoutPanel.helperContainer @Photo/Helper");
		// The selected penguin is the player's own item for description 70001.
		MainGame.instance.selectedPenguin = (PenguinItem)main.localPlayer.FindItem(DescriptionDatabase.FindDescription<PenguinDescription>(70001));
		Run("call Photo GameObject.SetActive true", "frames 1");
		Assert.Equal(1, GameObject.Find("Photo/Penguin").transform.childCount);
		// After being hidden and shown again, the container still has one child, so the penguin is
		// replaced, not added a second time.
		Run("call Photo GameObject.SetActive false", "frames 1", "call Photo GameObject.SetActive true", "frames 1");
		Assert.Equal(1, GameObject.Find("Photo/Penguin").transform.childCount);
	}
}
