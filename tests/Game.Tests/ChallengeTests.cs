/*
 * Drives challenge progress through GameEventManager notifications and host commands, then reads
 * rewards off LocalPlayer and labels off the challenge screens. The first test calls Relaunch
 * between two batches of events, so progress counted before the relaunch has to carry over and pay
 * out only once when the challenge screen opens. The monthly and yearly date windows are checked
 * directly on QuestTimeGroupDescription, built from XML written into the test.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class ChallengeTests : ProgressTest
{
	/// <summary>
	/// Host command that opens the challenge screen from UI/Selection; the two trailing booleans go
	/// to MenuBase.ActivateNextMenu as they are.
	/// </summary>
	const string OpenChallenges = "call UI/Selection MenuBase.ActivateNextMenu @UI/Challenges true false";

	[Fact]
	public void TasksCountWhatRunsReportAndTheChallengeScreenPaysEachRewardOnce() {
		Launch();
		GameEventManager.instance.NotifyLettersEarned(new List<char>("PENGUIN"));
		GameEventManager.instance.NotifyTokenEarned(4);
		LocalPlayer player = Relaunch();
		// The four tokens before the relaunch and these six make the ten that the weekly entry
		// later shows as 10/10, so the count has to survive the relaunch.
		GameEventManager.instance.NotifyTokenEarned(6);
		Run(OpenChallenges, "frames 60");
		Assert.Equal(500, player.coins);
		Assert.Equal(3, player.exp);
		Assert.Equal(10, player.cash);
		Assert.Contains(player.achievementManager.achievements, a => a.description.id == 200008 && a.IsCompleted());
		// Leaving the screen, dismissing two level-up popups and reopening it must not pay again:
		// exp and cash stay at 3 and 10.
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
		// A timeOffset of 86400 moves the game clock one day ahead, and one frame lets it take
		// effect. Only the two letters earned after that count toward the new day's task, not the
		// earlier three.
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
		// Four tokens earned before the run plus three picked up in it read 7/10 on the HUD label.
		Assert.Equal("7/10", Text("HUD/Tokens"));
		// Earning the run's three tokens at its end must still show 7/10 on the popup, so tokens
		// already counted at pickup are not added twice.
		GameEventManager.instance.NotifyTokenEarned(3);
		Assert.True(Menus.instance.challengeProgressMenu.TryToShow());
		Assert.Equal("7/10", Text("UI/ChallengeProgress/Grid/TaskEntry(Clone)/Progress"));
		Run("click UI/ChallengeProgress/Ok", "frames 1");
		// After Ok, TryToShow returns false for the same progress.
		Assert.False(Menus.instance.challengeProgressMenu.TryToShow());
	}

	[Fact]
	public void MonthlyAndYearlyWindowsOpenOnTheirDaysInEveryMonthAndYear() {
		DescriptionDatabase.LoadXml("<descriptions><fixedChallenge id=\"1\" name=\"Monthly\"><times><everyMonth day=\"1\" endDay=\"10\"/></times></fixedChallenge>"
			+ "<fixedChallenge id=\"2\" name=\"MonthEnd\"><times><everyMonth day=\"31\" endDay=\"2\" durationDays=\"2\"/></times></fixedChallenge>"
			+ "<fixedChallenge id=\"3\" name=\"Winter\"><times><everyYear month=\"1\" day=\"31\" endMonth=\"2\" endDay=\"2\" durationDays=\"2\"/></times></fixedChallenge>"
			+ "<fixedChallenge id=\"4\" name=\"LeapDay\"><times><everyYear month=\"2\" day=\"29\" endMonth=\"3\" endDay=\"1\" durationDays=\"1\"/></times></fixedChallenge></descriptions>");
		QuestTimeGroupDescription Times(int id) => DescriptionDatabase.FindDescription<ChallengeDescription>(id).timeGroup;
		Assert.Equal(new DateTime(2025, 3, 1), Times(1).GetActiveStartDateTime(new DateTime(2025, 3, 5)));
		// MonthEnd starts on the 31st. February has no 31st, so from 10 February the upcoming
		// start is clamped to the 28th.
		Assert.Equal(new DateTime(2025, 2, 28), Times(2).GetUpcomingStartDateTime(new DateTime(2025, 2, 10)));
		// 1 February falls inside the two-day window that opened on 31 January.
		Assert.Equal(new DateTime(2025, 1, 31), Times(2).GetActiveStartDateTime(new DateTime(2025, 2, 1)));
		// March has a 31st, so the upcoming start is that day itself.
		Assert.Equal(new DateTime(2025, 3, 31), Times(2).GetUpcomingStartDateTime(new DateTime(2025, 3, 10)));
		Assert.Equal(new DateTime(2025, 1, 31), Times(3).GetActiveStartDateTime(new DateTime(2025, 2, 1)));
		// 2025 has no 29 February, so the LeapDay window starts on the 28th, and noon that day is
		// already inside it.
		Assert.Equal(new DateTime(2025, 2, 28), Times(4).GetActiveStartDateTime(new DateTime(2025, 2, 28, 12, 0, 0)));
	}
}
