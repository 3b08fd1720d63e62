namespace Achievements
{
	/// <summary>
	/// For platforms without an achievement service: progress is kept only in the player's save.
	/// </summary>
	public class NullRemoteAchievements : RemoteAchievements
	{
		public override void ReportProgress(Achievement achievement)
		{
		}
	}
}
