/*
 * Drives whole runs from the run scene script. RunTest's constructor first clears the statics of
 * MainGame, Pickup and AlvaraHelper that carry over from one test to the next, then starts the
 * game and runs the scene lines. It gives the tests Play, PlayAgain (tutorial pref off first),
 * Pick, which triggers the first active pickup of a type on the player, and DrownAndWaitForPopup.
 * RunTests uses these to check the tutorial skip, coin and score counting, powerups, freeze and
 * flight modes, and the helper character. Results are read from MainGame, the player controller,
 * the HUD labels and the saved local player.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/* A run's scene (data/scenes/run.txt) after the start; the run's statics that outlive a test are reset. */
public abstract class RunTest : GameTest
{
	/// <summary>
	/// The controller that StartGame returns; tests read the local player and the social platform
	/// manager from it.
	/// </summary>
	protected readonly MainController main;

	protected RunTest() {
		// Without these resets, a previous test's preselected powerups, started-game count or
		// registered pickups would show up in this one.
		MainGame.preselectedPowerups.Clear();
		MainGame.gamesStartedCount = 0;
		Pickup.allActivePickups.Clear();
		AlvaraHelper.GetLife = false;
		main = StartGame();
		Run(File.ReadAllLines(Path.Combine(Program.FindDataFolder(), "scenes", "run.txt")));
	}

	protected static MainGame game { get { return MainGame.instance; } }
	protected static MonsterController player { get { return MainGame.instance.playerController; } }

	/* The character selection screen, its Ready button, then the booster menu's play button. */
	protected static void Play() {
		Run("call Game BradevioMainController.SetRootScene Scenes/PlayerSelectionScene", "frames 2", "click UI/Penguins/Ready", "frames 1",
			"click UI/Boosters/PlayButton", "frames 2");
	}

	/* A run past the tutorial. */
	protected static void PlayAgain() {
		// Play alone starts in the tutorial, as the first test asserts; clearing the pref first
		// starts a normal run.
		Prefs.SetValue("tutorial", false);
		Play();
	}

	protected static T Pick<T>() where T : Pickup {
		// Takes the first matching pickup in registration order; First throws if no pickup of that
		// type is active.
		T pickup = Pickup.allActivePickups.OfType<T>().First();
		pickup.OnTriggerEnter(player.controller);
		return pickup;
	}

	/* Runs frames until the player has fallen into the water (the stand-in has no ground) and the popup shows. */
	protected static void DrownAndWaitForPopup() {
		// Stops after at most 120 frames or as soon as the extra-life popup is active; the assert
		// checks death either way.
		for (int i = 0; i < 120 && !Menus.instance.extraLifePopupMenu.gameObject.activeSelf; i++) Engine.Frame();
		Assert.True(player.IsDead());
	}
}

public class RunTests : RunTest
{
	[Fact]
	public void ARunGoesFromTheStartButtonToGameOver() {
		Play();
		Assert.True(game.IsInTutorial());
		Run("click MainGame(Clone)/HUD/Skip", "frames 3");
		Assert.False(game.IsInTutorial());
		Assert.Equal(160500, game.activeTrackSections[0].trackSectionDescription.id);
		Assert.True(game.activeTrackSections.Count > 2);
		// The expected coins come from the picked pickup's own description, so the HUD and the
		// saved coins are compared to that amount, not to a fixed one.
		int coins = ((CoinPickupDescription)Pick<CoinPickup>().pickupDescription).coins;
		Run("frames 5");
		Assert.True(game.distance > 2);
		Assert.Equal(coins.ToString(), Text("MainGame(Clone)/HUD/Coins"));
		DrownAndWaitForPopup();
		Run("click UI/Life/Cancel", "frames 1");
		Assert.True(game.gameHighScoreShowPanel.activeSelf);
		LocalPlayer localPlayer = main.localPlayer;
		Assert.Equal(coins, localPlayer.coins);
		// One finished run is expected to leave exactly 1 experience point.
		Assert.Equal(1, localPlayer.exp);
		Assert.Equal(game.score, localPlayer.highScore);
		// The run's score must also reach the first leaderboard of the social platform's local
		// user.
		Assert.Equal(game.score, main.socialPlatformManager.localGameUser.GetHighScore(main.socialPlatformManager.leaderboards[0]));
		// Reaching game over writes the save file into the test's data folder.
		Assert.True(File.Exists(Path.Combine(dataPath, "save")));
		Run("click MainGame(Clone)/HighScore/Continue", "frames 1");
		// The label shows the distance floored, e.g. 12.7 is shown as "12".
		Assert.Equal(Mathf.FloorToInt(game.distance).ToString(), Text("MainGame(Clone)/GameOver/Distance"));
	}

	[Fact]
	public void AStarCountsForScoreWithTheScoreUpgradeAsBonusAndFillsTheFlightMeter() {
		PlayAgain();
		Transform point = game.currentTrackSection.trackObjects[0].gameObject.transform;
		// Creates star pickup 220003 at the current section's first track object, so Pick finds
		// it.
		game.fishPickupGenerator.CreatePickup(DescriptionDatabase.FindDescription<PickupDescription>(220003), point, game.levelContext);
		Pick<StarPickup>();
		Assert.Equal(1f, game.starScore);
		Assert.Equal(0.05f, game.bonusScore, 4);
		// Worked numbers: one star gives starScore 1 and bonus 0.05 from the score upgrade, so
		// score is distance + 1.05; the flight meter gains 0.005.
		Assert.Equal(game.distance + 1.05f, game.score, 4);
		Assert.Equal(0.005f, game.flightMeter, 4);
	}

	[Fact]
	public void APowerupPickupStartsItsPowerupAndAnotherOneEndsIt() {
		PlayAgain();
		// Takes the first active section whose first track object holds a PowerupPickup; the test
		// expects it to be the fish magnet.
		PowerupPickup pickup = game.activeTrackSections.Select(s => s.trackObjects[0].gameObject.GetComponentInChildren<PowerupPickup>()).First(p => p != null);
		pickup.OnTriggerEnter(player.controller);
		Assert.True(player.HasActivePowerup<FishMagnetPowerup>());
		Assert.NotNull(game.dynamicUI.GetComponentInChildren<PowerupAnimation>());
		// The magnet puts a FishMagnetEffect on every active pickup.
		Assert.All(Pickup.allActivePickups, p => Assert.NotNull(p.GetComponentInChildren<FishMagnetEffect>()));
		// Reusing the same pickup with id 60001 turns it into the giant powerup; triggering it
		// again must end the magnet.
		pickup.powerupDescriptionId = 60001;
		pickup.OnTriggerEnter(player.controller);
		Assert.True(player.HasActivePowerup<GiantPowerup>());
		Assert.False(player.HasActivePowerup<FishMagnetPowerup>());
	}

	/* With the coin doubler owned, every fish on the track, in the run and in flight, counts twice: 2 for a small one, 6 for a big one. */
	[Fact]
	public void WithTheCoinDoublerEveryFishCountsTwice() {
		// The doubler is given before the run starts.
		main.localPlayer.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(60015), 1);
		PlayAgain();
		// A full meter starts flight on the next frame, so flight-track fish are among the pickups
		// triggered below.
		game.flightMeter = 1f;
		Run("frames 1");
		CoinPickup[] fish = Pickup.allActivePickups.OfType<CoinPickup>().ToArray();
		foreach (CoinPickup f in fish) f.OnTriggerEnter(player.controller);
		// A name starting with Fish1 counts 2, any other fish 6: e.g. three small fish and one big
		// one give 3×2 + 6 = 12.
		Assert.Equal(fish.Sum(f => f.name.StartsWith("Fish1") ? 2 : 6), game.coins);
	}

	[Fact]
	public void FreezeModeEndsAfterFiveTapsOnTheIceBlock() {
		PlayAgain();
		game.EnterFreezeMode();
		Assert.True(player.frozen && player.jumpDisabled);
		// Four presses leave the label at "1", so the fifth press is the one that ends freeze
		// mode.
		for (int i = 0; i < 4; i++) Run("call MainGame(Clone)/HUD/Ice IceBlockTapPanel.OnPress true");
		Assert.Equal("1", Text("MainGame(Clone)/HUD/Ice"));
		Run("call MainGame(Clone)/HUD/Ice IceBlockTapPanel.OnPress true", "frames 1");
		Assert.False(player.frozen);
		Assert.False(game.iceBlockTapPanel.gameObject.activeSelf);
	}

	[Fact]
	public void AFullFlightMeterFliesTheFlightTrackUntilTheFlightTimeIsOver() {
		PlayAgain();
		game.flightMeter = 1f;
		Run("frames 1");
		Assert.Equal(160150, game.activeTrackSections[0].trackSectionDescription.id);
		// Flight raises the first section's start point to a height of 20.
		Assert.Equal(20f, game.activeTrackSections[0].startPoint.position.y);
		Assert.NotNull(game.GetFlightMode());
		Assert.True(player.plane.activeSelf && game.flightSkyBox.activeInHierarchy && !game.defaultSkyBox.activeSelf);
		// Flight is over within 301 frames. Section 160501 then leads, the plane is hidden and the
		// meter is back at 0.
		Run("frames 301");
		Assert.Null(game.GetFlightMode());
		Assert.Equal(160501, game.activeTrackSections[0].trackSectionDescription.id);
		Assert.False(player.plane.activeSelf);
		Assert.Equal(0f, game.flightMeter);
	}

	/* The helper's model goes under the animation child MainGame makes; the help button brings it back. */
	[Fact]
	public void ARunWithTheRobotHasItsModelAndItsHelpButton() {
		SupportCharacterDescription robot = DescriptionDatabase.FindDescription<SupportCharacterDescription>(180002);
		// The robot must be owned, selected and have one help charge before the run, so that
		// MainGame builds its model and the help button has a charge to spend, leaving 0.
		main.localPlayer.AddItem(robot.CreateItem());
		main.localPlayer.selectedSupportCharacter = robot;
		main.localPlayer.iHelpSpriteCount = 1;
		PlayAgain();
		Assert.Equal("Model", game.supportCharacter_shoot.transform.GetChild(0).name);
		Assert.Same(game.supportCharacter.transform, game.supportCharacter_shoot.transform.parent);
		// Hiding the helper first makes the click the only thing that can show it again.
		game.supportCharacter.SetActive(false);
		Run("click MainGame(Clone)/HUD/Helper");
		Assert.True(game.supportCharacter.activeSelf);
		Assert.Equal(0, main.localPlayer.iHelpSpriteCount);
	}
}
