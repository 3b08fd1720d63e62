/*
 * Counts friends' scores overtaken. It listens to GameEventManager's overtake event and reports
 * the stored value plus one through TryReportProgress for each friend passed. Without a
 * GameEventManager instance, nothing is subscribed or removed.
 */
using Achievements.Descriptions;

namespace Achievements
{
	/// <summary>
	/// Counts the friends' scores overtaken during runs, one on each.
	/// </summary>
	public class OvertakeFriendScoreAchievement : Achievement
	{
		public OvertakeFriendScoreAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.OvertakeFriendScoreEvent += OnOvertakeFriendScoreEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.OvertakeFriendScoreEvent -= OnOvertakeFriendScoreEvent;
			}
		}

		/// <summary>
		/// Which friend was passed is ignored; each overtake adds one.
		/// </summary>
		public void OnOvertakeFriendScoreEvent(Social.GameUser gameUser)
		{
			TryReportProgress(this.achievementValue + 1);
		}
	}
}
