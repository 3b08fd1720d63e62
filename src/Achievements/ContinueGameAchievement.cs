/*
 * Counts continues toward the achievement. It listens to GameEventManager's powerup-used event and
 * reports the stored value plus one through TryReportProgress, but only when the used powerup is
 * the one the description names. Nothing is subscribed without a GameEventManager instance.
 */
using Achievements.Descriptions;
using Powerups;

namespace Achievements
{
	/// <summary>
	/// Counts the runs continued, one each time the description's continue powerup (the extra life)
	/// is used.
	/// </summary>
	public class ContinueGameAchievement : Achievement
	{
		public ContinueGameAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public ContinueGameAchievementDescription continueGameAchievementDescription
		{
			get
			{
				return description as ContinueGameAchievementDescription;
			}
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PowerupUsedEvent += OnPowerupUsedEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PowerupUsedEvent -= OnPowerupUsedEvent;
			}
		}

		public void OnPowerupUsedEvent(PowerupDescription powerupDescription)
		{
			// Matched by description id; any other powerup used leaves the value unchanged.
			if (powerupDescription.id == continueGameAchievementDescription.continuePowerupId)
			{
				TryReportProgress(this.achievementValue + 1);
			}
		}
	}
}
