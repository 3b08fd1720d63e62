/*
 * Uses FakeSocial on a started game to seed ten friends' high scores and report local scores. It
 * then builds a HUD marker by host commands and raises MainGame.bonusScore to watch
 * FriendScoreMarker change its target. The second test selects the iPhone platform so the score
 * cannot be posted, and checks that it comes back from the save after a restart.
 */
using System;
using Social;
using UnityEngine;
using Xunit;

public class LeaderboardTests : GameTest
{
	/* A run's score comes from MainGame (kept from updating: the run itself is not part of this test); the marker
	 * is on the HUD. */
	[Fact]
	public void ScoreGoesToTheLeaderboardAndTheMarkerShowsTheNextFriendToBeat() {
		MainController main = StartGame();
		SocialPlatformManager social = FakeSocial.Use(main);
		LeaderboardDescription distance = DescriptionDatabase.FindDescription<LeaderboardDescription>(80001);
		int[] highScores = { 400, 900, 600, 1500, 100, 300, 200, 450, 480, 499 };
		// friends[i] gets highScores[i] on the distance leaderboard 80001.
		for (int i = 0; i < 10; i++) social.localGameUser.friends[i].SetHighScore(distance, highScores[i]);
		social.ReportScore(700, distance);
		// The lower second report does not replace the best score, so the local high score stays
		// 700.
		social.ReportScore(300, distance);
		Assert.Equal(700, social.localGameUser.GetHighScore(distance));

		int overtaken = 0;
		// MainGame is disabled so that its score changes only through the bonusScore values set
		// below.
		Run("new Events GameEventManager", "new Game MainGame", "set Game MainGame.enabled false",
			"new HUD/Marker/Portrait PlayerPortrait Renderer", "set HUD/Marker/Portrait PlayerPortrait.portraitRenderer @HUD/Marker/Portrait",
			"new HUD/Marker/Name UILabel", "new HUD/Marker/Score UILabel", "new HUD/Marker FriendScoreMarker",
			"set HUD/Marker FriendScoreMarker.nameLabel @HUD/Marker/Name", "set HUD/Marker FriendScoreMarker.scoreLabel @HUD/Marker/Score");
		// Counts each OvertakeFriendScoreEvent; by the score of 880 it has to have fired twice.
		GameEventManager.instance.OvertakeFriendScoreEvent += user => overtaken++;
		Run("frames 2");
		Assert.Equal(new[] { "Dummy 2", "600" }, new[] { Text("HUD/Marker/Name"), Text("HUD/Marker/Score") });
		Run("set Game MainGame.bonusScore 650", "frames 2");
		Assert.Equal(new[] { "Local Player", "700" }, new[] { Text("HUD/Marker/Name"), Text("HUD/Marker/Score") });
		Run("set Game MainGame.bonusScore 880", "frames 2");
		Assert.Equal("Dummy 3", Text("HUD/Marker/Name"));
		Assert.Equal(2, overtaken);
		Run("set Game MainGame.bonusScore 1500", "frames 2");
		// At 1500, the top seeded score, the marker object is gone from the HUD.
		Assert.Null(GameObject.Find("HUD/Marker"));
	}

	/* Game Center is not signed in here: the score waits in the save and is posted once a platform is ready. */
	[Fact]
	public void ScoreNotPostedIsSavedAndPostedOnceSignedIn() {
		// This platform setting makes StartGame create a GameCenterSocialPlatformManager. The
		// finally block clears it so the Restart below and later tests start on the default
		// platform.
		Environment.SetEnvironmentVariable("UNITY_PLATFORM", "IPhonePlayer");
		try {
			MainController main = StartGame();
			Assert.IsType<GameCenterSocialPlatformManager>(main.socialPlatformManager);
			main.socialPlatformManager.ReportScore(900, DescriptionDatabase.FindDescription<LeaderboardDescription>(80001));
			// The 900 report is not recorded here, so the high score still reads 0.
			Assert.Equal(0, main.socialPlatformManager.localGameUser.GetHighScore(80001));
			Run("quit");
		} finally {
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
		}
		MainController again = Restart();
		// After the restart the saved score is posted and reads back as 900.
		Assert.Equal(900, again.socialPlatformManager.localGameUser.GetHighScore(80001));
	}
}
