using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Counts the coins picked up in runs, adding each coin pickup's value to achievementValue.
	/// </summary>
	public class CollectCoinAchievement : Achievement
	{
		public CollectCoinAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			// The event manager may not exist yet, so the subscribe and unsubscribe are both
			// skipped then.
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.CoinPickupEvent += OnCoinPickupEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.CoinPickupEvent -= OnCoinPickupEvent;
			}
		}

		public void OnCoinPickupEvent(CoinPickupDescription coinPickupDescription)
		{
			TryReportProgress(this.achievementValue + coinPickupDescription.coins);
		}
	}
}
