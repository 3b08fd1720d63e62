/*
 * Turns Sina rankings into game users. LoadLeaderboards fetches the scores, and the callback
 * writes each entry onto the local player or onto a friend, then reports the first leaderboard's
 * load result. Every score goes to the first leaderboard, so at least one must be registered when
 * entries arrive.
 */
using Utils;
using Achievements;

namespace Assets.clientcore.social
{
	public class SinaSocialPlatformManager : Social.SocialPlatformManager
	{
		public SinaSocialPlatformManager()
		{
		}

		public override void Authenticate()
		{
		}

		public override void LoadLeaderboards()
		{
			sina.SinaAccess.GetScores(OnSinaScoresLoaded);
		}

		private void OnSinaScoresLoaded(sina.model.SinaScoresNode scoresNode)
		{
			bool success = false;
			if (scoresNode != null && scoresNode.ranks != null)
			{
				// Success depends only on receiving a ranks array, even an empty one; entries
				// without a user are skipped.
				success = true;
				foreach (sina.model.SinaScoreNode scoreNode in scoresNode.ranks)
				{
					if (scoreNode != null && scoreNode.user != null)
					{
						string userId = scoreNode.user.id;
						int score = scoreNode.score;
						if (userId == localGameUser.uid)
						{
							localGameUser.SetHighScore(leaderboards[0], score);
						}
						else
						{
							Social.GameUser friend = localGameUser.GetFriend(userId);
							if (friend == null)
							{
								friend = CreateGameUserFromUserNode(scoreNode.user);
								friend.SetHighScore(leaderboards[0], score);
								// Marked as an app user after creation, overriding the installed
								// value copied from the node.
								friend.isAppUser = true;
								localGameUser.TryToAddFriend(friend);
							}
							else
							{
								friend.SetHighScore(leaderboards[0], score);
								friend.isAppUser = true;
							}
						}
					}
				}
			}
			OnLeaderboardLoaded(defaultLeaderboard, success);
		}

		private Social.GameUser CreateGameUserFromUserNode(sina.model.SinaUserNode userNode)
		{
			return new Social.GameUser
			{
				uid = userNode.id,
				name = userNode.name,
				profileImageUrl = userNode.profile_image_url,
				isAppUser = userNode.installed
			};
		}

		public LeaderboardDescription defaultLeaderboard
		{
			get
			{
				// Null when no leaderboards are registered.
				if (leaderboards.Count > 0)
				{
					return leaderboards[0];
				}
				return null;
			}
		}

		protected override Achievements.RemoteAchievements CreateRemoteAchievements()
		{
			return null;
		}
	}
}
