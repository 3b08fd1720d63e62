/*
 * Presses login buttons built by host commands and checks that the loading scene follows. It lets
 * a Google Play sign-in that never answers run into its timeout, and sends Escape on the penguin
 * selection screen under two package types.
 */
using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
	[Fact]
	public void GuestEntryLoadsTheLoadingScene() {
		// The guest button is pressed without StartGame and still reaches the loading scene.
		Run("new UI/Guest localuserlogin", "click UI/Guest", "frames 2");
		Assert.Equal("loading", Application.loadedLevelName);
	}

	[Fact]
	public void ChannelSignInAsGuestLoadsTheLoadingScene() {
		StartGame();
		Run("new UI/Login weibologin", "click UI/Login", "frames 2");
		Assert.Equal("loading", Application.loadedLevelName);
	}

	[Fact]
	public void AGooglePlaySignInThatNeverAnswersEndsAtItsTimeout() {
		MainController main = StartGame();
		GooglePlayGameServicesAccess.Authenticate();
		Assert.True(GooglePlayGameServicesAccess.authenticating);
		// 160 frames run past the sign-in timeout, after which authenticating is false.
		Run("frames 160");
		Assert.False(GooglePlayGameServicesAccess.authenticating);
		// No component of exactly the base MonoBehaviour type may be left on MainController once
		// the wait has ended.
		Assert.DoesNotContain(main.GetComponents<MonoBehaviour>(), component => component.GetType() == typeof(MonoBehaviour));
	}
}

/* The back key on the penguin selection menu (the screen as PenguinSelectionTests builds it). */
public class BackKeyTests : GameTest
{
	[Theory]
	[InlineData("MM", false)]
	[InlineData("CM", true)]
	public void BackKeyAsksToQuitOrLogsOut(string package, bool logsOut) {
		StartGame();
		Run("frames 2");
		// The package type is set only after the start, so it decides just what the back key does.
		// With MM the quit popup appears, and with CM the key logs out without it.
		AlvaraHelper.packageType = package;
		Run(PenguinSelectionTests.Scene);
		Run("new UI/Quit MenuBase GeneralConfirmMenu", "new UI/Quit/Label UILabel", "set UI/Quit GeneralConfirmMenu.label @UI/Quit/Label:UILabel",
			"set UI Menus.generalConfirmMenu @UI/Quit:GeneralConfirmMenu", "call UI/Quit MenuBase.Deactivate", "frames 1", "key Escape", "frames 1");
		Assert.Equal(!logsOut, GameObject.Find("UI/Quit") != null);
		// Both cases end in a quit request; with MM it comes only after Confirm.
		if (!logsOut) Run("call UI/Quit GeneralConfirmMenu.Confirm");
		Run("frames 2");
		Assert.True(Engine.quitRequested);
	}
}
