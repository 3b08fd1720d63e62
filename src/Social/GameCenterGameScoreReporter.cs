/*
 * Submits a score through Unity's Social API, using the leaderboard's reportable form and id, and
 * finishes through OnReportedScore.
 */
using UnityEngine.SocialPlatforms;

namespace Social
{
	public class GameCenterGameScoreReporter : GameScoreReporter
	{
		public GameCenterGameScoreReporter(float score, LeaderboardDescription leaderboard, SocialPlatformManager socialPlatformManager) : base(score, leaderboard, socialPlatformManager)
		{
		}

		public override void Report()
		{
			base.Report();
			UnityEngine.Social.ReportScore(leaderboard.ConvertToReportableScore(score), leaderboard.id.ToString(), OnReportedScore);
		}
	}
}
