/*
 * Checks that experience worth two levels shows the level-up menu once for each level, pays coins
 * as each level shows, and that the reached level survives a relaunch.
 */
using Xunit;

public class PlayerLevelTests : ProgressTest
{
	[Fact]
	public void TheLevelUpMenuShowsEachLevelTheExperienceReachesAndPaysItsLoot() {
		LocalPlayer player = Launch();
		player.exp = 4;
		// The pause callback with false is the step after which the level-up menu is expected to
		// be showing.
		Run("call UI/Selection ShowPopups.OnApplicationPause false", "frames 2");
		Assert.Equal("Level 2", Text("UI/LevelUp/Level"));
		// Worked numbers: the first level pays 200 coins, and the second brings the total to 500,
		// so it pays 300.
		Assert.Equal(200, player.coins);
		Run("click UI/LevelUp/Ok", "frames 2");
		Assert.Equal("Level 3", Text("UI/LevelUp/Level"));
		Run("click UI/LevelUp/Ok", "frames 2");
		Assert.False(Menus.instance.levelUpMenu.gameObject.activeSelf);
		Assert.Equal(3, player.level.level);
		Assert.Equal(500, player.coins);
		Assert.Equal(3, Relaunch().level.level);
	}
}
