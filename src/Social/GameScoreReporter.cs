/*
 * Base for one score submission: it holds the score, the leaderboard and the owning manager, and
 * sets inTransit on Report. When a subclass reports a successful post, it raises the local high
 * score if the new score exceeds it and notifies the manager. Save data is a version-1 header,
 * then the score, then the leaderboard.
 */
using Utils;

namespace Social
{
	public class GameScoreReporter
	{
		public SocialPlatformManager socialPlatformManager;
		public float score;
		public LeaderboardDescription leaderboard;
		public bool inTransit;

		public GameScoreReporter(float score, LeaderboardDescription leaderboard, SocialPlatformManager socialPlatformManager)
		{
			this.socialPlatformManager = socialPlatformManager;
			this.score = score;
			this.leaderboard = leaderboard;
		}

		public virtual void Report()
		{
			inTransit = true;
		}

		protected void OnReportedScore(bool postedScore)
		{
			inTransit = false;
			// A failed post only clears inTransit; the manager is not notified.
			if (postedScore)
			{
				if (score > socialPlatformManager.localGameUser.GetHighScore(leaderboard))
				{
					socialPlatformManager.localGameUser.SetHighScore(leaderboard, score);
				}
				socialPlatformManager.OnGameScoreReporterSuccess(this);
			}
		}

		public void WriteSaveData(UtilBinaryWriter writer)
		{
			SerializerUtils.WriteDummySerializerHeader(writer);
			writer.Write(score);
			BinarySaveUtils.WriteDescription(leaderboard, writer);
		}

		public void ReadSaveData(UtilBinaryReader reader)
		{
			SerializerUtils.ReadDummySerializerHeader(reader);
			score = reader.ReadSingle();
			leaderboard = BinarySaveUtils.ReadDescription(reader) as LeaderboardDescription;
		}
	}
}
