/*
 * Completes the achievement on a penguin level-up. It listens to GameEventManager's level-up event
 * and calls ReportComplete, which keeps no running count, once a levelled penguin reaches the
 * description's level. Without a GameEventManager instance, neither listener method does anything.
 */
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Completes once any penguin is levelled up to the description's level or higher.
	/// </summary>
	public class LevelUpPenguinAchievement : Achievement
	{
		public LevelUpPenguinAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public LevelUpPenguinAchievementDescription levelUpPenguinAchievementDescription
		{
			get
			{
				return description as LevelUpPenguinAchievementDescription;
			}
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PenguinLevelledUpEvent += OnPenguinLevelledUpEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PenguinLevelledUpEvent -= OnPenguinLevelledUpEvent;
			}
		}

		public void OnPenguinLevelledUpEvent(PenguinItem penguinItem)
		{
			// With a target of 5, a penguin reaching level 5 or 7 completes the achievement; one
			// reaching 4 changes nothing.
			if (penguinItem.level >= levelUpPenguinAchievementDescription.level)
			{
				ReportComplete();
			}
		}
	}
}
