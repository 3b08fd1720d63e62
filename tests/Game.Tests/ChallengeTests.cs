using System.Collections.Generic;
using Xunit;

public class ChallengeTests : ProgressTest
{
	const string OpenChallenges = "call UI/Selection MenuBase.ActivateNextMenu @UI/Challenges true false";

	[Fact]
	public void TasksCountWhatRunsReportAndTheChallengeScreenPaysEachRewardOnce() {
		Launch();
		GameEventManager.instance.NotifyLettersEarned(new List<char>("PENGUIN"));
		GameEventManager.instance.NotifyTokenEarned(4);
		LocalPlayer player = Relaunch();
		GameEventManager.instance.NotifyTokenEarned(6);
		Run(OpenChallenges, "frames 60");
		Assert.Equal(500, player.coins);
		Assert.Equal(3, player.exp);
		Assert.Equal(10, player.cash);
		Assert.Contains(player.achievementManager.achievements, a => a.description.id == 200008 && a.IsCompleted());
		Run("click UI/Challenges/Back", "click UI/LevelUp/Ok", "click UI/LevelUp/Ok", OpenChallenges, "frames 60");
		Assert.Equal(3, player.exp);
		Assert.Equal(10, player.cash);
		Assert.Equal("10/10", Text("UI/Challenges/Weekly/TaskEntry(Clone)/Progress"));
		Assert.NotNull(UnityEngine.GameObject.Find("UI/Challenges/Daily/TaskEntry(Clone)/Tick"));
	}

	[Fact]
	public void ANewDaysTaskCountsWithoutARestart() {
		Launch();
		GameEventManager.instance.NotifyLettersEarned(new List<char>("PEN"));
		Run("set MainController DateTimeManager.timeOffset 86400", "frames 1", OpenChallenges, "frames 1");
		GameEventManager.instance.NotifyLettersEarned(new List<char>("PE"));
		Assert.Equal(2, ChallengeManager.instance.dailyChallengeItem.tasks[0].GetCurrentValue());
	}

	[Fact]
	public void TheRunsTokenCounterAndTheGameOverPopupShowTheWeeklyProgress() {
		Launch();
		GameEventManager.instance.NotifyTokenEarned(4);
		Run("new Game MainGame", "set Game MainGame.enabled false", "new HUD/Tokens/Icon", "new HUD/Tokens UILabel CollectibleLabel",
			"set HUD/Tokens CollectibleLabel.iconContainer @HUD/Tokens/Icon", "frames 1",
			"set Game MainGame.tokens 3", "call Managers GameEventManager.NotifyTokenPickup");
		Assert.Equal("7/10", Text("HUD/Tokens"));
		GameEventManager.instance.NotifyTokenEarned(3);
		Assert.True(Menus.instance.challengeProgressMenu.TryToShow());
		Assert.Equal("7/10", Text("UI/ChallengeProgress/Grid/TaskEntry(Clone)/Progress"));
		Run("click UI/ChallengeProgress/Ok", "frames 1");
		Assert.False(Menus.instance.challengeProgressMenu.TryToShow());
	}
}
