/*
 * Counts mushroom collisions toward the achievement. It subscribes to GameEventManager's screen
 * splatter event, and each splatter reports the stored value plus one through TryReportProgress.
 * Without a GameEventManager instance, nothing is subscribed or removed.
 */
using UnityEngine;
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Counts the penguin's collisions with mushrooms, reported as screen splatters, one on each.
	/// </summary>
	public class CollideMushroomAchievement : Achievement
	{
		public CollideMushroomAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.ScreenSplatterEvent += OnScreenSplatterEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.ScreenSplatterEvent -= OnScreenSplatterEvent;
			}
		}

		/// <summary>
		/// The collision details go unused; only the count matters.
		/// </summary>
		public void OnScreenSplatterEvent(ControllerColliderHit collision)
		{
			TryReportProgress(this.achievementValue + 1);
		}
	}
}
