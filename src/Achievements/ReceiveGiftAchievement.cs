/*
 * Adds up the gifts accepted from friends: while listening, each GiftAcceptedEvent count is added
 * to achievementValue and the sum goes to TryReportProgress.
 */
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Counts the gifts accepted from friends.
	/// </summary>
	public class ReceiveGiftAchievement : Achievement
	{
		public ReceiveGiftAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftAcceptedEvent += OnGiftAcceptedEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftAcceptedEvent -= OnGiftAcceptedEvent;
			}
		}

		public void OnGiftAcceptedEvent(int count)
		{
			// For example, a stored value of 3 and an event count of 2 report 5.
			TryReportProgress(this.achievementValue + count);
		}
	}
}
