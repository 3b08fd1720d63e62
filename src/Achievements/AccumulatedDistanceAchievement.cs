using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Adds the distance of each run made with the description's penguin to achievementValue.
	/// </summary>
	public class AccumulatedDistanceAchievement : Achievement
	{
		public AccumulatedDistanceAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public AccumulatedDistanceAchievementDescription accumulatedDistanceAchievementDescription
		{
			get
			{
				return description as AccumulatedDistanceAchievementDescription;
			}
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
			// Only runs with the matching penguin count; the distance is rounded down.
			PenguinItem selectedPenguin = MainGame.instance.selectedPenguin;
			if (selectedPenguin != null && selectedPenguin.description.id == accumulatedDistanceAchievementDescription.penguinId)
			{
				TryReportProgress(this.achievementValue + Mathf.FloorToInt(MainGame.instance.distance));
			}
		}
	}
}
