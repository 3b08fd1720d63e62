using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Counts the runs played to the end, one at each game over.
	/// </summary>
	public class CompletedRunAchievement : Achievement
	{
		public CompletedRunAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			// The event manager may not exist yet, so the subscribe and unsubscribe are both
			// skipped then.
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GameOverEvent += OnGameOverEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
			}
		}

		public void OnGameOverEvent()
		{
			TryReportProgress(this.achievementValue + 1);
		}
	}
}
