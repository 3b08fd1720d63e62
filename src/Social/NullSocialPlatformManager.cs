/*
 * Platform with no backend: authentication, each leaderboard load and friend loading all report
 * success synchronously, and no friends are added. The local player gets a fixed name reused as
 * the uid, and scores go through NullGameScoreReporter, which succeeds at once.
 */
using Achievements;

namespace Social
{
	public class NullSocialPlatformManager : SocialPlatformManager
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
			OnFriendsLoaded(true);
		}

		protected override void PopulateLocalGameUser(LocalGameUser localGameUser)
		{
			localGameUser.name = "Local Player";
			localGameUser.uid = localGameUser.name;
		}

		protected override GameScoreReporter CreateGameScoreReporter(float score, LeaderboardDescription leaderboard)
		{
			return new NullGameScoreReporter(score, leaderboard, this);
		}
	}
}
