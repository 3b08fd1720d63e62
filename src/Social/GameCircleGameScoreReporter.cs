/*
 * Reporter whose Report performs only the base step of marking the score as in transit.
 */
namespace Social
{
	public class GameCircleGameScoreReporter : GameScoreReporter
	{
		public GameCircleGameScoreReporter(float score, LeaderboardDescription leaderboard, SocialPlatformManager socialPlatformManager) : base(score, leaderboard, socialPlatformManager)
		{
		}

		public override void Report()
		{
			base.Report();
		}

		private void RemoveEventListeners()
		{
		}
	}
}
