/*
 * Reports success immediately: after marking the score in transit, it records the post, updating
 * the local high score if the new score is higher.
 */
namespace Social
{
	public class NullGameScoreReporter : GameScoreReporter
	{
		public NullGameScoreReporter(float score, LeaderboardDescription leaderboard, SocialPlatformManager socialPlatformManager) : base(score, leaderboard, socialPlatformManager)
		{
		}

		public override void Report()
		{
			base.Report();
			OnReportedScore(true);
		}
	}
}
