/*
 * Checks the daily stamp card in two ways: a full launch with the game clock pushed forward
 * through DateTimeManager.timeOffset, and DailyRewardProgress on its own with fixed dates.
 */
using System;
using Xunit;

public class StampCardTests : ProgressTest
{
	/// <summary>
	/// Sent after each clock change to run the selection screen's resume path; the card is checked
	/// two frames later.
	/// </summary>
	const string ComeBack = "call UI/Selection ShowPopups.OnApplicationPause false";

	static bool CardShown() {
		return Menus.instance.stampCardMenu.gameObject.activeSelf;
	}

	/* The clock is moved to the 10th of next month, then the 11th (a month's days, whatever today is). */
	[Fact]
	public void TheCardIsStampedOnceADayFromTwelveHoursAfterTheFirstLaunch() {
		LocalPlayer player = Launch();
		Assert.False(CardShown());
		DateTime tenth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 10, 10, 0, 0).AddMonths(1);
		// Offset in seconds from now, so on 5 March, for example, the game clock lands on 10 April
		// at 10:00.
		int offset = (int)(tenth - DateTime.Now).TotalSeconds;
		Run("set MainController DateTimeManager.timeOffset " + offset, ComeBack, "frames 2");
		Assert.True(CardShown());
		Assert.Equal("x100", Text("UI/StampCard/Grid/1/Amount"));
		Run("click UI/StampCard/Grid/1/Selection", "frames 30", "click UI/StampCard/Grid/1/Selection", "click UI/StampCard/Close", ComeBack, "frames 2");
		Assert.Equal(100, player.coins);
		Assert.False(CardShown());
		// One day later (86400 seconds) the second cell gives 200, so coins go from 100 to 300.
		Run("set MainController DateTimeManager.timeOffset " + (offset + 86400), ComeBack, "frames 2", "click UI/StampCard/Grid/2/Selection", "frames 30");
		Assert.Equal(2, player.dailyRewardProgress.daysClaimed);
		Assert.Equal(300, player.coins);
	}

	[Fact]
	public void ANewMonthStartsTheCardAgain() {
		DailyRewardProgress progress = new DailyRewardProgress();
		progress.Claim(new DateTime(2026, 1, 30));
		progress.Claim(new DateTime(2026, 1, 31));
		// 23:00 on the 31st is the same day as the last claim, so it is not claimable; the 1
		// February claim then restarts the count at 1.
		Assert.False(progress.IsClaimable(new DateTime(2026, 1, 31, 23, 0, 0)));
		progress.Claim(new DateTime(2026, 2, 1));
		Assert.Equal(1, progress.daysClaimed);
	}
}
