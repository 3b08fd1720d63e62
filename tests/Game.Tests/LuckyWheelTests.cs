/*
 * Builds the main menu's wheel button, the wheel popup with its one-spin and ten-spin buttons, and
 * the alert, not-enough-coins and phone popups by host commands, wiring each into Menus. Spins run
 * on clicks and frames. What the wheel paid is read from the alert's icon names and checked
 * against the player's coins, cash and items. The free spin and its return are kept in Prefs under
 * freeLuckyLunpan and LastCreateLuckyTime.
 */
using System;
using UnityEngine;
using Xunit;

/* The lucky wheel: its popup, opened from the main menu, spun once or ten times. */
public class LuckyWheelTests : GameTest
{
	/// <summary>
	/// Children of UI/Wheel/LunPan, one per reward. The alert's icons carry these names with a
	/// (Clone) suffix.
	/// </summary>
	static readonly string[] Rewards = { "choujiang", "1500icons", "20000icons", "50zuan", "TXWH", "rock2", "ZJZL", "20zuan" };

	readonly MainController main;
	LocalPlayer player => main.localPlayer;

	public LuckyWheelTests() {
		main = StartGame();
		Run("new UI UIController Menus", "new UI/Fade UISprite", "set UI Menus.bgfade @UI/Fade",
			"new UI/Main MenuBase", "new UI/Main/WheelButton GotoJinQiHuoDong",
			"new UI/Wheel MenuBase DaLunPanPopup BoxCollider", "call UI/Wheel MenuBase.Deactivate",
			"new UI/Wheel/nextTime UILabel", "new UI/Wheel/LunPan TweenRotation", "set UI/Wheel/LunPan TweenRotation.enabled false",
			"new UI/Wheel/Once/countLabel UILabel", "new UI/Wheel/Once/labFree UILabel", "new UI/Wheel/Once choujiangonce",
			"set UI/Wheel/Once choujiangonce.labFree @UI/Wheel/Once/labFree", "new UI/Wheel/Ten choujiangTenTimes",
			"new UI/Alert MenuBase Alert", "call UI/Alert MenuBase.Deactivate", "new UI/Alert/Icons UIGrid UIAnchor",
			"set UI/Alert Alert.objContainer @UI/Alert/Icons",
			"new UI/NoCoins MenuBase NotEnoughResourcePopup", "call UI/NoCoins MenuBase.Deactivate",
			"new UI/Phone MenuBase SubmitPhonePopup", "call UI/Phone MenuBase.Deactivate", "set UI Menus.submitPhonePopup_yli @UI/Phone",
			"set UI Menus.xingyunLunPanpopup @UI/Wheel", "set UI Menus.LunPan @UI/Wheel/LunPan",
			"set UI Menus.alert @UI/Alert", "set UI Menus.notEnoughCoinsPopup @UI/NoCoins");
		// Created after the wheel so that each reward object sits under UI/Wheel/LunPan.
		foreach (string reward in Rewards) Run("new UI/Wheel/LunPan/" + reward);
	}

	/// <summary>
	/// Finds through the UI root's transform because GameObject.Find skips inactive objects, and
	/// the popups here start deactivated.
	/// </summary>
	static GameObject Find(string path) => GameObject.Find("UI").transform.Find(path).gameObject;

	/* What the reward named by the wheel gave a new player. */
	void AssertRewarded(string reward) {
		// 1500icons and 20000icons give that many coins, and 50zuan and 20zuan give 50 and 20
		// cash. Every other reward name expects zero of both.
		int coins = reward == "1500icons" ? 1500 : reward == "20000icons" ? 20000 : 0;
		int cash = reward == "50zuan" ? 50 : reward == "20zuan" ? 20 : 0;
		Assert.Equal((coins, cash), (player.coins, player.cash));
		// TXWH and rock2 each expect two of items 60005 and 60011; 99 is passed through as
		// GetItemCount's second argument.
		Assert.Equal(reward == "TXWH" ? 2 : 0, player.GetItemCount(60005, 99));
		Assert.Equal(reward == "rock2" ? 2 : 0, player.GetItemCount(60011, 99));
	}

	[Fact]
	public void FreeSpinTurnsTheWheelAndPaysWhereItStops() {
		// A new player starts with one free spin.
		Assert.Equal(1, Prefs.GetInt("freeLuckyLunpan", 0));
		Run("click UI/Main/WheelButton", "frames 1");
		Assert.True(Find("Wheel").activeSelf);
		Assert.Equal("Free", Text("UI/Wheel/Once/labFree"));

		// After 60 frames the free spin is used up but the alert is still closed. It opens only
		// within the next 100 frames, once the wheel has stopped.
		Run("click UI/Wheel/Once", "frames 60");
		Assert.Equal(0, Prefs.GetInt("freeLuckyLunpan", 0));
		Assert.False(Find("Alert").activeSelf);
		Run("frames 100");
		Assert.True(Find("Alert").activeSelf);
		Transform icons = Find("Alert/Icons").transform;
		Assert.Equal(1, icons.childCount);
		AssertRewarded(icons.GetChild(0).name.Replace("(Clone)", ""));
		// With no free spin left, the label shows the paid price of 1000.
		Assert.Equal("1000", Text("UI/Wheel/Once/labFree"));
	}

	[Theory]
	[InlineData("Once", 1000, 1)]
	[InlineData("Once", 999, 0)]
	[InlineData("Ten", 9000, 10)]
	[InlineData("Ten", 8999, 0)]
	public void PaidSpinsCostTheirCoinsOrShowNotEnoughCoins(string button, int coins, int spins) {
		// With no free spin left, both buttons charge coins.
		Prefs.SetValue("freeLuckyLunpan", 0);
		player.coins = coins;
		Run("click UI/Main/WheelButton", "frames 1", "click UI/Wheel/" + button);
		// 1000 coins buy one spin and 9000 buy ten, each leaving 0. One coin short of either price
		// leaves the coins untouched and opens the NoCoins popup.
		Assert.Equal(spins == 0 ? coins : 0, player.coins);
		Assert.Equal(spins == 0, Find("NoCoins").activeSelf);
		Run("frames 160");
		Assert.Equal(spins > 0, Find("Alert").activeSelf);
		// The alert shows one icon per spin, 1 or 10, and none when nothing was bought.
		Assert.Equal(spins, Find("Alert/Icons").transform.childCount);
	}

	[Theory]
	[InlineData(0, "choujiang")]
	[InlineData(45, "1500icons")]
	[InlineData(135, "50zuan")]
	[InlineData(180, "TXWH")]
	public void EachAngleGivesItsReward(float angle, string reward) {
		// The cases match Rewards at index angle/45: for example, 135 gives index 3, which is
		// 50zuan. CheckAngle is expected to pay the reward as well as name it, since the player is
		// checked right after.
		Assert.Equal(reward, AlvaraHelper.instance.CheckAngle(angle));
		AssertRewarded(reward);
	}

	[Theory]
	[InlineData(5, 0)]
	[InlineData(7, 1)]
	public void AFreeSpinComesBackAfterSixHours(int hoursAgo, int free) {
		Prefs.SetValue("freeLuckyLunpan", 0);
		// Five hours ago is less than six, so no spin comes back and the countdown starts with 0:.
		// Seven hours ago restores one free spin.
		Prefs.SetValue("LastCreateLuckyTime", DateTime.Now.AddHours(-hoursAgo));
		Run("click UI/Main/WheelButton", "frames 1");
		Assert.Equal(free, Prefs.GetInt("freeLuckyLunpan", 0));
		Assert.Equal(free == 0, Text("UI/Wheel/nextTime").StartsWith("0:"));
	}
}
