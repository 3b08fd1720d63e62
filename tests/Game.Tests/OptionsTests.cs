using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/* Settings, the about labels, links, rating and the notice. */
public class OptionsTests : GameTest, IDisposable
{
	readonly List<string> log = new List<string>();

	public OptionsTests() {
		Debug.logged += OnLogged;
	}

	void OnLogged(string message, string kind) {
		log.Add(message);
	}

	public new void Dispose() {
		Debug.logged -= OnLogged;
		base.Dispose();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void MusicFollowsItsPrefAcrossARestart(bool musicOn) {
		StartGame();
		Prefs.SetValue("music", musicOn);
		Run("quit");
		Engine.Reset();
		StartGame();
		Run("new Game BradevioMainController GameEventManager", "new Game/Music BgMusicPlayer",
			"set Game/Music BgMusicPlayer.interludeAudioClips interlude", "set Game/Music BgMusicPlayer.bgAudioClips theme", "frames 2");
		AudioSource music = GameObject.Find("Game").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal(!musicOn, music.mute);
	}

	[Fact]
	public void VersionLabelShowsTheVersionTheSdkGives() {
		StartGame();
		Run("new UI/Version gameVersion", "new UI/Version/Label UILabel", "set UI/Version gameVersion.version @UI/Version/Label:UILabel", "frames 1");
		Assert.Equal("版本 1.0.0", GameObject.Find("UI/Version/Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void LinkButtonOpensItsUrlAndRatingSetsItsPref() {
		StartGame();
		Run("new UI/Link GotoAlvaraURL", "click UI/Link", "new UI/Rate SetAppReviewedButton", "click UI/Rate");
		Assert.Contains("Open web page: http://bradevio.studio.example", log);
		Assert.True(Prefs.GetBool("AppReviewed"));
	}

	[Theory]
	[InlineData("ReachableViaLocalAreaNetwork", false)]
	[InlineData("NotReachable", true)]
	public void NoticeAsksTheSdkOrSaysThereIsNoNetwork(string reachability, bool offline) {
		Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", reachability);
		try {
			StartGame();
			Run("new UI UIController Menus", "new UI/Confirm MenuBase PurchaseConfirmMenu", "new UI/Confirm/Label UILabel",
				"set UI/Confirm PurchaseConfirmMenu.label @UI/Confirm/Label:UILabel", "set UI Menus.purchaseConfirmMenu @UI/Confirm:PurchaseConfirmMenu",
				"call UI/Confirm MenuBase.Deactivate", "new UI/Notice GameNoticeButton", "click UI/Notice");
			Assert.Equal(offline, GameObject.Find("UI/Confirm") != null);
			Assert.Equal(!offline, log.Contains("U3dPlugin.U3dGameNotice()"));
		} finally {
			Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
		}
	}
}
