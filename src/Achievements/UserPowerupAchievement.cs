/*
 * Counts powerup uses toward an achievement by raising its value by one per matching
 * GameEventManager powerup event. A use matches on the exact powerup id, or else on the
 * description's runtime type name when a type filter is set.
 */
using Achievements.Descriptions;
using Powerups;

namespace Achievements
{
	public class UserPowerupAchievement : Achievement
	{
		public UserPowerupAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public UsePowerupAchievementDescription usePowerupAchievementDescription
		{
			get
			{
				return description as UsePowerupAchievementDescription;
			}
		}

		public override void RegisterListeners()
		{
			// The event manager may be absent, in which case nothing is attached and no progress
			// is ever counted.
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
			// Handle using a powerup of this instance specifically.
			if (powerupDescription.id == usePowerupAchievementDescription.powerupId)
			{
				// Progress is the stored value plus one; TryReportProgress decides what happens
				// with the new value.
				TryReportProgress(this.achievementValue + 1);
			}
			// Handle using a powerup that fits the specified powerup type.
			else if (usePowerupAchievementDescription.powerupDescriptionType != null
				&& powerupDescription.GetType().ToString() == usePowerupAchievementDescription.powerupDescriptionType)
			{
				// GetType().ToString() yields the namespace-qualified name, so the XML type string
				// must match it exactly. Since this is an else branch, a use matching both the id
				// and the type counts only once.
				TryReportProgress(this.achievementValue + 1);
			}
		}
	}
}
