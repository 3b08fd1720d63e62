using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
	[Fact]
	public void GuestEntryLoadsTheLoadingScene() {
		Run("new UI/Guest localuserlogin", "click UI/Guest", "frames 2");
		Assert.Equal("loading", Application.loadedLevelName);
		Assert.Null(GameObject.Find("UI"));
	}

	[Fact]
	public void ChannelSignInAsGuestLoadsTheLoadingScene() {
		StartGame();
		Run("new UI/Login weibologin", "click UI/Login", "frames 2");
		Assert.Equal("loading", Application.loadedLevelName);
	}
}
