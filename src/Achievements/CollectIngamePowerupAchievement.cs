/*
 * Counts powerup pickups toward the achievement. RegisterListeners subscribes to
 * GameEventManager's powerup pickup event, and each pickup reports the stored value plus one
 * through TryReportProgress. With no GameEventManager instance, neither listener method does
 * anything.
 */
using Achievements.Descriptions;
using Powerups;

namespace Achievements
{
	/// <summary>
	/// Counts the powerups picked up in runs, one on each pickup.
	/// </summary>
	public class CollectIngamePowerupAchievement : Achievement
	{
		public CollectIngamePowerupAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PowerupPickedUpEvent += OnPowerupPickedUpEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PowerupPickedUpEvent -= OnPowerupPickedUpEvent;
			}
		}

		/// <summary>
		/// Which powerup was picked up is ignored; each one adds exactly one.
		/// </summary>
		public void OnPowerupPickedUpEvent(PowerupDescription powerupDescription)
		{
			TryReportProgress(this.achievementValue + 1);
		}
	}
}
