namespace Achievements
{
	/// <summary>
	/// Game Center's achievements, through Unity's Social API: the achievement's server id and its
	/// percentage.
	/// </summary>
	public class GameCenterRemoteAchievements : RemoteAchievements
	{
		public override void ReportProgress(Achievement achievement)
		{
			UnityEngine.Social.ReportProgress(achievement.serverId, achievement.percentCompleted, achievement.OnReportProgressCompleted);
		}
	}
}
