using System.Collections.Generic;
using UnityEngine;

namespace Social
{
	/// <summary>
	/// A player on the social platform, with the high scores known for them by leaderboard id.
	/// </summary>
	public class GameUser
	{
		public string uid;
		public string name;
		/// <summary>
		/// Whether the player has the game; others can be invited but not sent gifts.
		/// </summary>
		public bool isAppUser;
		/// <summary>
		/// Null when the platform has no picture of the player.
		/// </summary>
		public Texture profileImage;
		public string profileImageUrl;
		public Dictionary<int, float> highScores = new Dictionary<int, float>();

		public float GetHighScore(LeaderboardDescription leaderboard)
		{
			return GetHighScore(leaderboard.id);
		}

		/// <summary>
		/// 0 when no score is known on that leaderboard.
		/// </summary>
		public float GetHighScore(int leaderboardId)
		{
			float highScore;
			if (highScores.TryGetValue(leaderboardId, out highScore))
			{
				return highScore;
			}
			return 0f;
		}

		public void SetHighScore(LeaderboardDescription leaderboard, float highScore)
		{
			highScores[leaderboard.id] = highScore;
		}
	}
}
