/*
 * Google Play reporter whose submit handlers end the report only for events that name this
 * reporter's leaderboard id, ignoring events for other boards.
 */
namespace Social
{
	public class GooglePlayGameServicesGameScoreReporter : GameScoreReporter
	{
		public GooglePlayGameServicesGameScoreReporter(float score, LeaderboardDescription leaderboard, SocialPlatformManager socialPlatformManager) : base(score, leaderboard, socialPlatformManager)
		{
		}

		public override void Report()
		{
			base.Report();
		}

		private void OnSubmitScoreSucceededEvent(string leaderboardId, System.Collections.Generic.Dictionary<string, object> data)
		{
			// For example, with two reporters pending, a success event for board A finishes only
			// the reporter that targets A.
			if (leaderboardId == leaderboard.googlePlayGameServicesId)
			{
				RemoveEventListeners();
				OnReportedScore(true);
			}
		}

		private void OnSubmitScoreFailedEvent(string leaderboardId, string error)
		{
			if (leaderboardId == leaderboard.googlePlayGameServicesId)
			{
				RemoveEventListeners();
				OnReportedScore(false);
			}
		}

		private void RemoveEventListeners()
		{
		}
	}
}
