/*
 * Checks achievements by driving the game: a 6000 m run's road rewards are claimed by clicking and
 * paid once each, and a powerup-use achievement keeps its count over a relaunch, stops at its
 * value and completes once.
 */
using System.Linq;
using Achievements;
using Powerups;
using Xunit;

public class AchievementTests : ProgressTest
{
	[Fact]
	public void RoadMilestonesReachedInRunsArePaidOnceEach() {
		LocalPlayer player = Launch();
		/* A 6000 m run with the first penguin ends. */
		Run("new Game MainGame", "set Game MainGame.enabled false");
		// With MainGame disabled, the test sets the penguin and the distance itself before
		// reporting game over.
		MainGame.instance.selectedPenguin = player.FindItem(70001) as PenguinItem;
		MainGame.instance.levelContext = new LevelContext(MainGame.instance, 6000f);
		GameEventManager.instance.NotifyGameOver();
		Run("click UI/Selection/Achievements", "frames 20");
		Assert.Equal("6000 m", Text("UI/Achievements/Road/Title"));
		Assert.True(Menus.instance.GameOverPackagePopup.gameObject.activeSelf);
		// P3's big reward is clicked twice; the totals below show that the second click pays
		// nothing.
		Run("click UI/PackPopup/Exit", "click UI/Achievements/Road/P4/RoadSmall(Clone)", "click UI/Achievements/Road/P3/RoadBig(Clone)",
			"click UI/Achievements/Road/P3/RoadBig(Clone)");
		Assert.Equal(20, player.cash);
		Assert.Equal(2000, player.coins);
		Assert.Equal("20 diamonds 2000 gold", Text("UI/PurchaseFinished/Label"));
		Assert.False(Prefs.GetBool("DONE_DISTANCE10000", false));
		Run("click UI/Achievements/Back", "frames 1");
		Assert.True(Menus.instance.penguinSelectionMenu.gameObject.activeSelf);
	}

	[Fact]
	public void AnAchievementCountsReportedEventsAndCompletesOnceAtItsValue() {
		Launch();
		PowerupDescription rocket = DescriptionDatabase.FindDescription<PowerupDescription>(60011);
		for (int i = 0; i < 3; i++) GameEventManager.instance.NotifyPowerupUsed(rocket);
		LocalPlayer player = Relaunch();
		int completed = 0;
		player.achievementManager.achievementCompleted += description => completed++;
		// Three uses survive the relaunch: the 4th makes 4, the 5th reaches 5 and completes, and
		// the 6th changes nothing.
		for (int i = 0; i < 3; i++) GameEventManager.instance.NotifyPowerupUsed(rocket);
		Achievement achievement = player.achievementManager.achievements.First(a => a.description.id == 200020);
		Assert.Equal(5, achievement.achievementValue);
		Assert.Equal(1, completed);
	}
}
