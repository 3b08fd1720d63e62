using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Takes the level of each support character bought as achievementValue, so it completes once a
	/// helper reaches completeValue.
	/// </summary>
	public class SupportCharacterWithLevelAchievement : Achievement
	{
		public SupportCharacterWithLevelAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			// The event manager may not exist yet, so the subscribe and unsubscribe are both
			// skipped then.
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PurchasedSupportCharacterEvent += OnPurchasedSupportCharacterEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PurchasedSupportCharacterEvent -= OnPurchasedSupportCharacterEvent;
			}
		}

		public void OnPurchasedSupportCharacterEvent(SupportCharacter supportCharacter)
		{
			TryReportProgress(supportCharacter.level);
		}
	}
}
