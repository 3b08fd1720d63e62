/*
 * Checks the options and about screens of the running game through GameTest's scene script. Each
 * test starts the game and builds the objects it needs with Run commands ("new", "set", "call",
 * "click", "frames"). It then reads the scene, the prefs or the log. Some tests change shared
 * state before or while the game runs: an environment variable, AlvaraHelper's static fields, or a
 * file under dataPath. In those tests the order of the steps matters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/* Settings, the about labels, links, rating and the notice. */
public class OptionsTests : GameTest
{
	/* The game object with its music player. */
	static readonly string[] MusicPlayer = { "new Game BradevioMainController GameEventManager", "new Game/Music BgMusicPlayer",
			"set Game/Music BgMusicPlayer.interludeAudioClips interlude", "set Game/Music BgMusicPlayer.bgAudioClips theme" };

	/// <summary>
	/// The music pref is written and the game quit before Restart, so the new session can only get
	/// it from stored prefs. The player is then built and given two frames before its AudioSource
	/// is checked.
	/// </summary>
	[Fact]
	public void MusicFollowsItsPrefAcrossARestart() {
		StartGame();
		Prefs.SetValue("music", true);
		Run("quit");
		Restart();
		Run(MusicPlayer);
		Run("frames 2");
		// The AudioSource is read from the Game object itself, not from its Music child; both the
		// playing and the unmuted check follow from the stored true.
		AudioSource music = GameObject.Find("Game").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.False(music.mute);
	}

	/* A video ad mutes music and sound while it plays; one not watched to its end (the SDK answers "0") gives them back. */
	[Fact]
	public void MusicComesBackAfterAVideoThatWasNotWatched() {
		StartGame();
		Run(MusicPlayer);
		// The InfoAlert is built and then deactivated, so finding it after the video shows that
		// the unwatched video opened it.
		Run("new UI/Menus Menus", "new UI/Menus/Alert MenuBase InfoAlert", "new UI/Menus/Alert/Text UILabel", "new UI/Menus/Alert/Button UILabel",
			"set UI/Menus/Alert InfoAlert.label @UI/Menus/Alert/Text:UILabel", "set UI/Menus/Alert InfoAlert.buttonLabel @UI/Menus/Alert/Button:UILabel",
			"set UI/Menus Menus.infoAlert @UI/Menus/Alert:InfoAlert", "call UI/Menus/Alert MenuBase.Deactivate", "frames 2");
		// Two frames after the helper plays the ad, the alert must be active and the music on Game
		// unmuted again.
		AlvaraHelper.U3dPlayVideoAD();
		Run("frames 2");
		Assert.NotNull(GameObject.Find("UI/Menus/Alert"));
		Assert.False(GameObject.Find("Game").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void VersionLabelShowsTheVersionTheSdkGives() {
		// VersionName is cleared before StartGame, so the label shows the value the game obtains
		// while starting, not one left by an earlier test.
		AlvaraHelper.VersionName = null;
		StartGame();
		Run("new UI/Version gameVersion", "new UI/Version/Label UILabel", "set UI/Version gameVersion.version @UI/Version/Label:UILabel", "frames 1");
		Assert.Equal("版本 1.0.0", Text("UI/Version/Label"));
	}

	[Fact]
	public void LinkButtonOpensItsUrlAndRatingSetsItsPref() {
		StartGame();
		// Both buttons are built and clicked in one Run. The link is checked by the line it writes
		// to the log, and the rating by the AppReviewed bool pref.
		Run("new UI/Link GotoAlvaraURL", "click UI/Link", "new UI/Rate SetAppReviewedButton", "click UI/Rate");
		Assert.Contains("Open web page: http://bradevio.studio.example", log);
		Assert.True(Prefs.GetBool("AppReviewed"));
	}

	[Theory]
	[InlineData("ReachableViaLocalAreaNetwork", false)]
	[InlineData("NotReachable", true)]
	public void NoticeAsksTheSdkOrSaysThereIsNoNetwork(string reachability, bool offline) {
		// The variable is set before StartGame and cleared in finally, so later tests in the same
		// process do not inherit it even when an assertion fails.
		Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", reachability);
		try {
			StartGame();
			// The PurchaseConfirmMenu is built closed, so finding it after the notice click shows
			// that the no-network path opened it.
			Run("new UI UIController Menus", "new UI/Confirm MenuBase PurchaseConfirmMenu", "new UI/Confirm/Label UILabel",
				"set UI/Confirm PurchaseConfirmMenu.label @UI/Confirm/Label:UILabel", "set UI Menus.purchaseConfirmMenu @UI/Confirm:PurchaseConfirmMenu",
				"call UI/Confirm MenuBase.Deactivate", "new UI/Notice GameNoticeButton", "click UI/Notice");
			// Offline, the confirm menu is shown and the notice call is absent from the log;
			// online, the reverse holds.
			Assert.Equal(offline, GameObject.Find("UI/Confirm") != null);
			Assert.Equal(!offline, log.Contains("U3dPlugin.U3dGameNotice()"));
		} finally {
			Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
		}
	}

	[Fact]
	public void MenuButtonsShowOrHideByTheAppScoreKeys() {
		// appScore.xml is written under dataPath/Resources/downloads before StartGame, so it is in
		// place when the game starts. With ids 250001 and 250002 and their url values, only the
		// Sina button ends up shown.
		string downloads = System.IO.Path.Combine(dataPath, "Resources", "downloads");
		System.IO.Directory.CreateDirectory(downloads);
		System.IO.File.WriteAllText(System.IO.Path.Combine(downloads, "appScore.xml"),
			"<descriptions><appScore id=\"250001\" packageid=\"SNB\" url=\"0\"/><appScore id=\"250002\" packageid=\"RAB\" url=\"1\"/></descriptions>");
		StartGame();
		// The grid and its three buttons are wired under an inactive MenuBase, so their visibility
		// is settled when Activate runs.
		Run("new UI/Hidden MenuBase", "call UI/Hidden MenuBase.Deactivate", "new UI/Hidden/Grid/Sina", "new UI/Hidden/Grid/Rate", "new UI/Hidden/Grid/Movie",
			"new UI/Hidden/Grid GridButtonList", "set UI/Hidden/Grid GridButtonList.SinaButton @UI/Hidden/Grid/Sina",
			"set UI/Hidden/Grid GridButtonList.RateAppButton @UI/Hidden/Grid/Rate", "set UI/Hidden/Grid GridButtonList.MovieButton @UI/Hidden/Grid/Movie",
			"call UI/Hidden MenuBase.Activate");
		Assert.NotNull(GameObject.Find("UI/Hidden/Grid/Sina"));
		Assert.Null(GameObject.Find("UI/Hidden/Grid/Rate"));
		Assert.Null(GameObject.Find("UI/Hidden/Grid/Movie"));
	}

	[Theory]
	[InlineData("MM", "Published by Alvara for HRMM.", true)]
	[InlineData("CT", "Published by Alvara.", false)]
	public void AboutLabelsFollowThePackage(string package, string company, bool mmTitle) {
		StartGame();
		Run("frames 2");
		// packageType is set after the first frames but before the about objects exist, so they
		// see it when their menu activates.
		AlvaraHelper.packageType = package;
		Run("new UI/Hidden MenuBase", "call UI/Hidden MenuBase.Deactivate", "new UI/Hidden/About/Title", "new UI/Hidden/About/Ct",
			"new UI/Hidden/About/Common", "new UI/Hidden/About/Company UILabel", "new UI/Hidden/About companyNameHrmm titlescreenHrmm packageCancelButton", "set UI/Hidden/About companyNameHrmm.companyName @UI/Hidden/About/Company:UILabel",
			"set UI/Hidden/About titlescreenHrmm.titleScreen_hrmm @UI/Hidden/About/Title", "set UI/Hidden/About packageCancelButton.ct @UI/Hidden/About/Ct",
			"set UI/Hidden/About packageCancelButton.common @UI/Hidden/About/Common", "call UI/Hidden MenuBase.Activate", "frames 1");
		// With MM the company label carries the HRMM text and the title stays shown. Ct survives
		// only for CT, and Common only for any other package.
		Assert.Equal(company, Text("UI/Hidden/About/Company"));
		Assert.Equal(mmTitle, GameObject.Find("UI/Hidden/About/Title") != null);
		Assert.Equal(package == "CT", GameObject.Find("UI/Hidden/About/Ct") != null);
		Assert.Equal(package != "CT", GameObject.Find("UI/Hidden/About/Common") != null);
	}
}

/* The control mode (tilt, or on-screen buttons) is kept in its pref; a run past the tutorial shows it. */
public class ControlModeTests : RunTest
{
	[Theory]
	[InlineData(true, "control_button")]
	[InlineData(false, "control_phone")]
	public void RunShowsTheKeptControlMode(bool buttons, string front) {
		// The pref is stored before PlayAgain so the run starts with it; the control panel is then
		// built closed and activated.
		Prefs.SetValue("CONTROLBUTTONSHOW", buttons);
		PlayAgain();
		Run("new Controls MenuBase", "call Controls MenuBase.Deactivate", "new Controls/Panel/Up BoxCollider", "new Controls/Panel/Left", "new Controls/Panel/Right",
			"new Controls/Panel/Front UISprite", "new Controls/Panel/Back UISprite", "new Controls/Panel ControlButtonDown",
			"set Controls/Panel ControlButtonDown.UpButton @Controls/Panel/Up", "set Controls/Panel ControlButtonDown.LeftButton @Controls/Panel/Left",
			"set Controls/Panel ControlButtonDown.RightButton @Controls/Panel/Right", "set Controls/Panel ControlButtonDown.BackgroundFront @Controls/Panel/Front:UISprite",
			"set Controls/Panel ControlButtonDown.BackgroundBack @Controls/Panel/Back:UISprite", "call Controls MenuBase.Activate", "frames 1");
		// With buttons on, Left stays shown and the front sprite is control_button; with tilt,
		// Left is hidden and the sprite is control_phone.
		Assert.Equal(buttons, game.controlButtonShow);
		Assert.Equal(buttons, GameObject.Find("Controls/Panel/Left") != null);
		Assert.Equal(front, GameObject.Find("Controls/Panel/Front").GetComponent<UISprite>().spriteName);
	}
}
