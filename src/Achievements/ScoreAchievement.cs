using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Takes the score of each run as achievementValue, so the best run counts.
	/// </summary>
	public class ScoreAchievement : Achievement
	{
		public ScoreAchievement(AchievementDescription description, AchievementManager manager)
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
			// The score is rounded down; a lower score than the best one changes nothing.
			TryReportProgress(Mathf.FloorToInt(MainGame.instance.score));
		}
	}
}
