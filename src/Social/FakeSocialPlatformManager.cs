/*
 * Simulates a platform offline: authentication and every leaderboard load report success at once,
 * and the local player gets a fixed name that is reused as the uid. Scores pass through
 * NullGameScoreReporter, which succeeds immediately.
 */
using Utils;
using Achievements;

namespace Social
{
	public class FakeSocialPlatformManager : SocialPlatformManager
	{
		protected override Achievements.RemoteAchievements CreateRemoteAchievements()
		{
			return new NullRemoteAchievements();
		}

		public override void Authenticate()
		{
			OnAuthenticated(true);
		}

		public override void LoadLeaderboards()
		{
			foreach (LeaderboardDescription leaderboard in leaderboards)
			{
				OnLeaderboardLoaded(leaderboard, true);
			}
		}

		public override void LoadFriends()
		{
			CreateDummyFriends();
			OnFriendsLoaded(true);
		}

		protected override void PopulateLocalGameUser(LocalGameUser localGameUser)
		{
			localGameUser.name = "Local Player";
			localGameUser.uid = localGameUser.name;
		}

		public void CreateDummyFriends()
		{
			// Each call appends ten more generated friends; nothing here clears the ones added by
			// an earlier call.
			for (int i = 0; i < 10; i++)
			{
				GameUser friend = new GameUser();
				PopulateDummyGameUser(friend, i);
				localGameUser.friends.Add(friend);
			}
		}

		public void PopulateDummyGameUser(GameUser gameUser, int index)
		{
			// Needs at least one leaderboard; the uid equals the generated name, so it is unique
			// only within one batch.
			gameUser.SetHighScore(leaderboards[0], RandomUtils.RangeInt(50, 2000));
			gameUser.name = "Dummy " + index;
			gameUser.uid = gameUser.name;
		}

		protected override GameScoreReporter CreateGameScoreReporter(float score, LeaderboardDescription leaderboard)
		{
			return new NullGameScoreReporter(score, leaderboard, this);
		}
	}
}
