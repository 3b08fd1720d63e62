/*
 * Game Center backend. Authenticate builds one GameCenterLeaderboard per description before
 * signing in, so it must run before LoadLeaderboards. LoadLeaderboards loads every board at once;
 * as each completes it is recorded and reported, and a successful board contributes the ids of the
 * other players in its scores. Once all boards have completed, those ids are resolved in a single
 * LoadUsers call, each profile becomes a friend carrying scores from the ready boards, and friend
 * loading is reported. LoadFriends itself does nothing.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using Achievements;

namespace Social
{
	public class GameCenterSocialPlatformManager : SocialPlatformManager
	{
		private List<GameCenterLeaderboard> gameCenterLeaderboards;
		/// <summary>
		/// Both are reset by each LoadLeaderboards call: distinct other-player ids gathered from
		/// successful boards, and the boards whose completion has arrived.
		/// </summary>
		private List<string> friendIdsToLoad;
		private List<GameCenterLeaderboard> leaderboardsLoaded;

		public override bool ready
		{
			get
			{
				return UnityEngine.Social.localUser.authenticated;
			}
		}

		public override void Authenticate()
		{
			gameCenterLeaderboards = new List<GameCenterLeaderboard>();
			foreach (LeaderboardDescription leaderboardDescription in leaderboards)
			{
				gameCenterLeaderboards.Add(new GameCenterLeaderboard(this, leaderboardDescription));
			}
			UnityEngine.Social.localUser.Authenticate(OnGameCenterAuthenticated);
		}

		private void OnGameCenterAuthenticated(bool success)
		{
			OnAuthenticated(success);
		}

		public override void LoadFriends()
		{
		}

		public override void LoadLeaderboards()
		{
			friendIdsToLoad = new List<string>();
			leaderboardsLoaded = new List<GameCenterLeaderboard>();
			foreach (GameCenterLeaderboard gameCenterLeaderboard in gameCenterLeaderboards)
			{
				// Removing first keeps a repeated LoadLeaderboards from subscribing the handler
				// twice.
				gameCenterLeaderboard.loadCompleteEvent -= OnLeaderboardLoadComplete;
				gameCenterLeaderboard.loadCompleteEvent += OnLeaderboardLoadComplete;
				gameCenterLeaderboard.LoadScores();
			}
		}

		private void OnLeaderboardLoadComplete(GameCenterLeaderboard gameCenterLeaderboard, bool success)
		{
			// Unsubscribes, so this board's next completion is handled only if LoadLeaderboards
			// subscribes again.
			gameCenterLeaderboard.loadCompleteEvent -= OnLeaderboardLoadComplete;
			leaderboardsLoaded.Add(gameCenterLeaderboard);
			OnLeaderboardLoaded(gameCenterLeaderboard.leaderboardDescription, success);
			if (success)
			{
				foreach (IScore score in gameCenterLeaderboard.leaderboard.scores)
				{
					// Skips the local player and ids already queued, so each other player is
					// requested only once.
					if (score.userID != UnityEngine.Social.localUser.id && !friendIdsToLoad.Contains(score.userID))
					{
						friendIdsToLoad.Add(score.userID);
					}
				}
			}
			if (AreLeaderboardsDoneLoading())
			{
				// When no other players are found, friend loading succeeds without a platform
				// request.
				if (friendIdsToLoad.Count > 0)
				{
					UnityEngine.Social.LoadUsers(friendIdsToLoad.ToArray(), OnLoadedUsers);
				}
				else
				{
					OnFriendsLoaded(true);
				}
			}
		}

		private bool AreLeaderboardsDoneLoading()
		{
			foreach (GameCenterLeaderboard gameCenterLeaderboard in gameCenterLeaderboards)
			{
				// A board is done once its completion came through here; the platform's loading
				// flag clears for several boards before their completions arrive.
				if (!leaderboardsLoaded.Contains(gameCenterLeaderboard))
				{
					return false;
				}
			}
			return true;
		}

		private void OnLoadedUsers(IUserProfile[] userProfiles)
		{
			// A null or empty profile array reports friend loading as failed.
			if (userProfiles != null && userProfiles.Length > 0)
			{
				foreach (IUserProfile userProfile in userProfiles)
				{
					GameUser friend = new GameUser();
					PopulateGameUser(friend, userProfile);
					localGameUser.friends.Add(friend);
					foreach (GameCenterLeaderboard gameCenterLeaderboard in gameCenterLeaderboards)
					{
						// Only boards that loaded successfully are searched for this friend's
						// score.
						if (gameCenterLeaderboard.ready)
						{
							gameCenterLeaderboard.TrySetGameUserHighscore(friend);
						}
					}
				}
				OnFriendsLoaded(true);
			}
			else
			{
				OnFriendsLoaded(false);
			}
		}

		protected override Achievements.RemoteAchievements CreateRemoteAchievements()
		{
			return new GameCenterRemoteAchievements();
		}

		protected override void PopulateLocalGameUser(LocalGameUser localGameUser)
		{
			PopulateGameUser(localGameUser, UnityEngine.Social.localUser);
			foreach (GameUser friend in localGameUser.friends)
			{
				// Friends' profile textures are destroyed before the list is cleared, so the list
				// is emptied with their images released.
				UnityEngine.Object.Destroy(friend.profileImage);
			}
			localGameUser.friends.Clear();
		}

		private void PopulateGameUser(GameUser gameUser, IUserProfile platformUser)
		{
			gameUser.name = platformUser.userName;
			gameUser.uid = platformUser.id;
			// An image of exactly 76 by 76 pixels is dropped, leaving profileImage null; any other
			// size, or no image, is stored as given.
			if (platformUser.image != null && platformUser.image.width == 76 && platformUser.image.height == 76)
			{
				gameUser.profileImage = null;
			}
			else
			{
				gameUser.profileImage = platformUser.image;
			}
			// Old scores are cleared; callers set them afterwards from the leaderboards.
			gameUser.highScores.Clear();
		}

		public override void ShowAchievementsUI()
		{
			UnityEngine.Social.ShowAchievementsUI();
		}

		public override void ShowLeaderboardUI(LeaderboardDescription leaderboardDescription)
		{
			// The description is not passed on; the general leaderboard UI opens.
			UnityEngine.Social.ShowLeaderboardUI();
		}

		public override void ShowOverallUI()
		{
			UnityEngine.Social.ShowLeaderboardUI();
		}

		public override bool SupportAchievementsUI()
		{
			return true;
		}

		public override bool SupportLeaderboardUI()
		{
			return true;
		}

		public override bool SupportOverallUI()
		{
			return true;
		}

		public override bool SupportsFixedPointScore()
		{
			return true;
		}

		protected override GameScoreReporter CreateGameScoreReporter(float score, LeaderboardDescription leaderboard)
		{
			return new GameCenterGameScoreReporter(score, leaderboard, this);
		}
	}
}
