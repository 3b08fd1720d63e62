/*
 * Builds on RunTest's player, game and main and its PlayAgain and DrownAndWaitForPopup steps. It
 * buys lives at the extra-life popup, starts runs with a free life, a booster or a helper, and
 * triggers deaths by calling MonsterController death methods through host commands.
 */
using Xunit;

public class DeathTests : RunTest
{
	void WaitUntilAlive() {
		// Respawning takes frames, so this polls for up to 150 frames, then requires the player to
		// be alive again on track section 160501.
		for (int i = 0; i < 150 && player.IsDead(); i++) Run("frames 1");
		Assert.False(player.IsDead());
		Assert.Equal(160501, game.currentTrackSection.trackSectionDescription.id);
	}

	[Fact]
	public void AnExtraLifeBoughtWithCashAtThePopupContinuesTheRunAndTheNextCostsMore() {
		main.localPlayer.cash = 12;
		PlayAgain();
		DrownAndWaitForPopup();
		// The first life costs 5, leaving 7 of the 12 cash. The second costs 10, which 7 cannot
		// cover, so the not-enough-cash popup opens and the player stays dead.
		Assert.Equal("5", Text("UI/Life/Buy/Price"));
		Run("click UI/Life/Buy");
		Assert.Equal(7, main.localPlayer.cash);
		Assert.False(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);
		WaitUntilAlive();
		Assert.Equal(1, game.extraLifeUsed);
		Assert.Null(main.localPlayer.FindItem(60014));
		DrownAndWaitForPopup();
		Assert.Equal("10", Text("UI/Life/Buy/Price"));
		Run("click UI/Life/Buy");
		Assert.Equal(7, main.localPlayer.cash);
		Assert.True(Menus.instance.notEnoughCashPopup.gameObject.activeSelf);
		Assert.True(player.IsDead());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AFreeLifeOrAnExtraLifeBoosterContinuesWithoutThePopup(bool freeLife) {
		if (freeLife) {
			// Penguin 70002 at level 2 is the free-life case. The assertion after PlayAgain
			// expects no ExtraLifePowerup active in this branch, while item 60006 activates one in
			// the other branch.
			PenguinItem poby = (PenguinItem)DescriptionDatabase.FindDescription<PenguinDescription>(70002).CreateItem();
			poby.level = 2;
			main.localPlayer.AddItem(poby);
			main.localPlayer.lastSelectedPenguin = poby.penguinDescription;
		} else {
			main.localPlayer.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(60006), 1);
		}
		PlayAgain();
		Assert.Equal(!freeLife, player.HasActivePowerup<ExtraLifePowerup>());
		Run("call MainGame(Clone)/Player MonsterController.OnExplosionDeath");
		WaitUntilAlive();
		Assert.False(player.HasActivePowerup<ExtraLifePowerup>());
		Assert.False(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);
	}

	[Fact]
	public void TheSelectedHelperSavesThePlayerFromOneImpactDeath() {
		main.localPlayer.AddItem(DescriptionDatabase.FindDescription<SupportCharacterDescription>(180001).CreateItem());
		main.localPlayer.selectedSupportCharacter = DescriptionDatabase.FindDescription<SupportCharacterDescription>(180001);
		PlayAgain();
		Run("call MainGame(Clone)/Player MonsterController.OnImpactDeath");
		Assert.False(player.IsDead());
		Assert.True(Menus.instance.HelpOut.activeSelf);
		// After 31 frames the helper is gone, so the second impact death is no longer stopped.
		Run("frames 31");
		Assert.False(game.supportCharacter.activeSelf);
		Run("call MainGame(Clone)/Player MonsterController.OnImpactDeath");
		Assert.True(player.IsDead());
	}

	[Fact]
	public void SeeingAMovieForALifeWaitsForTheVideoSdk() {
		PlayAgain();
		DrownAndWaitForPopup();
		Run("click UI/Life/Movie");
		// Clicking Movie only sets the life request flag. The player stays dead and the resource
		// panel stays hidden until the video SDK answers.
		Assert.True(AlvaraHelper.GetLife);
		Assert.False(Menus.instance.resourcePanel.activeSelf);
		Assert.True(player.IsDead());
	}
}
