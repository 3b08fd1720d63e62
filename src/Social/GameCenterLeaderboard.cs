/*
 * Wraps one leaderboard description in a Unity ILeaderboard query for the top friend scores of all
 * time. LoadScores runs a coroutine on MainController that polls until loading ends, then reports
 * the outcome through loadCompleteEvent. On success the local player's high score is set and the
 * board is marked ready, after which TrySetGameUserHighscore can copy a friend's score from the
 * loaded list.
 */
using System.Linq;
using System.Collections;
using UnityEngine.SocialPlatforms;

namespace Social
{
	public class GameCenterLeaderboard
	{
		private const int MAX_COUNT = 50;

		public event System.Action<GameCenterLeaderboard, bool> loadCompleteEvent;
		public GameCenterSocialPlatformManager gameCenterSocialPlatformManager;
		public LeaderboardDescription leaderboardDescription;
		public ILeaderboard leaderboard;
		public bool ready;

		public GameCenterLeaderboard(GameCenterSocialPlatformManager gameCenterSocialPlatformManager, LeaderboardDescription leaderboardDescription)
		{
			this.gameCenterSocialPlatformManager = gameCenterSocialPlatformManager;
			this.leaderboardDescription = leaderboardDescription;
			leaderboard = UnityEngine.Social.CreateLeaderboard();
			leaderboard.id = leaderboardDescription.id.ToString();
			leaderboard.userScope = UserScope.FriendsOnly;
			leaderboard.timeScope = TimeScope.AllTime;
			// Range is a struct, so it is copied, changed and assigned back; ranks 1 through 50
			// are requested.
			Range range = leaderboard.range;
			range.from = 1;
			range.count = MAX_COUNT;
			leaderboard.range = range;
		}

		public void LoadScores()
		{
			MainController.instance.StartCoroutine(DoLoadScores());
		}

		private System.Collections.IEnumerator DoLoadScores()
		{
			// No callback is passed; completion is detected by checking loading once per frame.
			leaderboard.LoadScores(null);
			while (leaderboard.loading)
			{
				yield return null;
			}
			// A load counts as successful only when the local player has a score on this board,
			// even if friends' scores came back.
			LoadScoresCallback(leaderboard.localUserScore != null);
		}

		private void LoadScoresCallback(bool success)
		{
			if (success)
			{
				LocalGameUser localGameUser = gameCenterSocialPlatformManager.localGameUser;
				SetGameUserHighscore(localGameUser, leaderboard.localUserScore);
			}
			ready = success;
			if (loadCompleteEvent != null)
			{
				loadCompleteEvent(this, success);
			}
		}

		public void TrySetGameUserHighscore(GameUser gameUser)
		{
			IScore score = FindScoreForGameUser(gameUser);
			if (score != null)
			{
				SetGameUserHighscore(gameUser, score);
			}
		}

		private void SetGameUserHighscore(GameUser gameUser, IScore score)
		{
			gameUser.SetHighScore(leaderboardDescription, leaderboardDescription.ConvertFromReportedScore(score.value));
		}

		private IScore FindScoreForGameUser(GameUser gameUser)
		{
			foreach (IScore score in leaderboard.scores)
			{
				if (score.userID == gameUser.uid)
				{
					return score;
				}
			}
			return null;
		}
	}
}
