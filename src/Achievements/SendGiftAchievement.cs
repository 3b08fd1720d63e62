/*
 * Adds up the gifts sent to friends: while listening, each GiftSentEvent count is added to
 * achievementValue and the sum goes to TryReportProgress.
 */
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Counts the gifts sent to friends.
	/// </summary>
	public class SendGiftAchievement : Achievement
	{
		public SendGiftAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftSentEvent += OnGiftSentEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GiftSentEvent -= OnGiftSentEvent;
			}
		}

		public void OnGiftSentEvent(int count)
		{
			// For example, a stored value of 4 and an event count of 1 report 5.
			TryReportProgress(this.achievementValue + count);
		}
	}
}
