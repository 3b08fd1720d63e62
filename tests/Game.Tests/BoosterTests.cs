/*
 * Checks the booster menu reached from player selection: buying and cancelling boosters with
 * coins, using them up when a run starts, free reselection of owned ones, a coin shortage, and no
 * offer during the tutorial.
 */
using System.Linq;
using Powerups;
using UnityEngine;
using Xunit;

public class BoosterTests : RunTest
{
	/* A returning player (past the tutorial) at the booster menu. */
	PowerupShopButton[] OpenBoosterMenu(int coins) {
		Prefs.SetValue("tutorial", false);
		main.localPlayer.coins = coins;
		Run("call Game BradevioMainController.SetRootScene Scenes/PlayerSelectionScene", "frames 2", "click UI/Penguins/Ready", "frames 1");
		return Menus.instance.boosterSelectionMenu.GetComponentsInChildren<PowerupShopButton>();
	}

	[Fact]
	public void BoostersAreBoughtCancelledAndUsedUpWhenTheRunStarts() {
		PowerupShopButton[] buttons = OpenBoosterMenu(1000);
		Assert.Equal(new[] { 60005, 60006, 60011 }, buttons.Select(b => b.powerupDescription.id));
		// Coins go from 1000 to 700 for 60005 (300), back to 1000 when it is cancelled, then to
		// 200 for 60006 (800).
		buttons[0].SendMessage("OnClick");
		Assert.Equal(700, main.localPlayer.coins);
		buttons[0].GetComponentInChildren<PowerupCancelButton>().SendMessage("OnClick");
		Assert.Equal(1000, main.localPlayer.coins);
		Assert.Null(main.localPlayer.FindItem(60005));
		buttons[1].SendMessage("OnClick");
		Assert.Equal(200, main.localPlayer.coins);
		Run("click UI/Boosters/PlayButton", "frames 2");
		Assert.True(player.HasActivePowerup<ExtraLifePowerup>());
		Assert.Null(main.localPlayer.FindItem(60006));
		Assert.Empty(MainGame.preselectedPowerups);
	}

	[Fact]
	public void AnOwnedBoosterIsSelectedForFreeAndCancellingItRefundsNothing() {
		main.localPlayer.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(60011), 2);
		PowerupShopButton button = OpenBoosterMenu(0)[2];
		Assert.True(button.IsSelected());
		// An owned booster starts selected; deselecting and reselecting it leaves coins at 0 and
		// the item count at 2.
		button.SendMessage("OnClick");
		Assert.False(button.IsSelected());
		button.SendMessage("OnClick");
		Assert.True(button.IsSelected());
		Assert.Equal(0, main.localPlayer.coins);
		Assert.Equal(2, main.localPlayer.FindItem(60011).GetItemCount());
	}

	[Fact]
	public void WithTooFewCoinsNothingIsBoughtAndTheCoinShortagePopupOpens() {
		// 299 coins is one short of the 300 the first booster costs in the test above.
		PowerupShopButton button = OpenBoosterMenu(299)[0];
		button.SendMessage("OnClick");
		Assert.False(button.IsSelected());
		Assert.Equal(299, main.localPlayer.coins);
		Assert.True(Menus.instance.notEnoughCoinsPopup.gameObject.activeSelf);
	}

	[Fact]
	public void DuringTheTutorialNoBoostersAreOffered() {
		Run("call Game BradevioMainController.SetRootScene Scenes/PlayerSelectionScene", "frames 2", "click UI/Penguins/Ready", "frames 1");
		Assert.Empty(Menus.instance.boosterSelectionMenu.GetComponentsInChildren<PowerupShopButton>());
		Assert.False(Menus.instance.boosterSelectionMenu.tipLabel.activeSelf);
	}
}
