namespace Achievements
{
	/// <summary>
	/// A platform's achievement service (Game Center, for example), which the player's progress is
	/// reported to. SocialPlatformManager creates the one for its platform.
	/// </summary>
	public abstract class RemoteAchievements
	{
		/// <summary>
		/// Sends the achievement's progress; the service's answer goes to
		/// Achievement.OnReportProgressCompleted.
		/// </summary>
		public abstract void ReportProgress(Achievement achievement);
	}
}
