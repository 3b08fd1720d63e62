/*
 * Counts claimed tasks of one challenge. RegisterListeners subscribes to GameEventManager's
 * completed-and-claimed event. Each event whose challenge matches the description's challengeId
 * reports the stored value plus one through TryReportProgress. Without a GameEventManager
 * instance, neither listener method does anything.
 */
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Counts the tasks of the description's challenge that are completed and claimed, one on each.
	/// </summary>
	public class CompleteChallengeAchievement : Achievement
	{
		public CompleteChallengeAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public CompleteChallengeAchievementDescription completeChallengeAchievementDescription
		{
			get
			{
				return description as CompleteChallengeAchievementDescription;
			}
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.ChallengeTaskCompletedAndClaimedEvent += OnChallengeTaskCompletedAndClaimedEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.ChallengeTaskCompletedAndClaimedEvent -= OnChallengeTaskCompletedAndClaimedEvent;
			}
		}

		public void OnChallengeTaskCompletedAndClaimedEvent(ChallengeTask challengeTask, ChallengeItem challengeItem)
		{
			// Matching is by description id, so with challengeId 3 only tasks of a challenge whose
			// description id is 3 count. Which task it was is not checked.
			if (challengeItem.description.id == completeChallengeAchievementDescription.challengeId)
			{
				TryReportProgress(this.achievementValue + 1);
			}
		}
	}
}
