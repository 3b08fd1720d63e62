/*
 * Ends a run by declining the extra life and continuing past the high-score panel, then checks
 * what follows: the game-over panel, replaying, going back to character selection, and the order
 * of challenge progress and scoring.
 */
using Xunit;

public class GameOverTests : RunTest
{
	void RunToGameOver() {
		PlayAgain();
		DrownAndWaitForPopup();
		// Cancel declines the extra life, and one frame later Continue on the high-score panel
		// leads to the game-over panel.
		Run("click UI/Life/Cancel", "frames 1", "click MainGame(Clone)/HighScore/Continue");
	}

	[Fact]
	public void ALowerScoreShowsTheGameOverPanelAndKeepsTheHighScore() {
		main.localPlayer.highScore = 1000f;
		main.localPlayer.coins = 5;
		RunToGameOver();
		Assert.False(game.gameHighScoreShowPanel.activeSelf);
		Assert.True(game.gameOverPanel.activeSelf);
		// A score below the stored 1000 leaves it and the 5 coins unchanged, while exp still rises
		// from 0 to 1.
		Assert.Equal(1000f, main.localPlayer.highScore);
		Assert.Equal(5, main.localPlayer.coins);
		Assert.Equal(1, main.localPlayer.exp);
		Assert.True(game.gameOverPanel.GetComponent<GameOverMenu>().normalScoreContainer.activeSelf);
		Assert.Equal(((int)game.score).ToString(), Text("MainGame(Clone)/GameOver/Total"));
	}

	[Fact]
	public void PlayingAgainNeedsEnergyElseTheEnergyShopOpens() {
		RunToGameOver();
		MainGame finishedGame = game;
		PenguinItem penguin = (PenguinItem)main.localPlayer.FindItem(main.localPlayer.lastSelectedPenguin);
		// With the last selected penguin at 0 energy, Again opens the energy shop and keeps the
		// same finished game. With 1 energy it starts a new run.
		penguin.energy = 0;
		Run("click MainGame(Clone)/GameOver/Again", "frames 2");
		Assert.True(Menus.instance.buyEnergyMenu.gameObject.activeSelf);
		Assert.Same(finishedGame, game);
		penguin.energy = 1;
		Run("click MainGame(Clone)/GameOver/Again", "frames 2");
		Assert.NotSame(finishedGame, game);
		Assert.False(player.IsDead());
	}

	[Fact]
	public void BackGoesToTheCharacterSelectionAndTheTrackGoesWithTheRun() {
		RunToGameOver();
		// Keeps a track piece of the finished run so its destruction can be checked.
		// UnityEngine.Object's overloaded == reports a destroyed object as null, and Assert.Null
		// would not see that.
		UnityEngine.GameObject piece = game.activeTrackSections[0].trackObjects[0].gameObject;
		Run("click MainGame(Clone)/GameOver/Back", "frames 2");
		Assert.Null(game);
		Assert.NotNull(PlayerSelectionScene.instance);
		Assert.True(piece == null);
		Assert.DoesNotContain(log, line => line.Contains("Exception"));
	}

	[Fact]
	public void AfterATokenTheChallengeProgressShowsBeforeTheScoreIsAdded() {
		PlayAgain();
		// Pickup 220004 is placed on the first track object of the current section so that
		// Pick<TokenPickup> can collect it.
		game.fishPickupGenerator.CreatePickup(DescriptionDatabase.FindDescription<PickupDescription>(220004), game.currentTrackSection.trackObjects[0].gameObject.transform, game.levelContext);
		Pick<TokenPickup>();
		DrownAndWaitForPopup();
		Run("click UI/Life/Cancel", "frames 1");
		Assert.True(Menus.instance.challengeProgressMenu.gameObject.activeSelf);
		// Exp is still 0 while the progress popup is open and becomes 1 only after Ok, so the
		// score is added after the popup.
		Assert.Equal(0, main.localPlayer.exp);
		Run("click UI/Progress/Ok", "frames 1");
		Assert.True(game.gameHighScoreShowPanel.activeSelf);
		Assert.Equal(1, main.localPlayer.exp);
	}
}
