/*
 * Shows one challenge task row (description, progress, task icon and reward) and grants the task's
 * rewards when it is claimable. SetChallengeTask must run first, since Start reads challengeTask.
 * Start then creates the loot rewards, and a coroutine applies them one by one while icons fly to
 * their targets. OnDisable applies whatever the coroutine had not reached, because Unity stops
 * coroutines when the object is deactivated.
 */
using UnityEngine;
using Utils;
using System.Collections;
using System.Collections.Generic;

public class ChallengeTaskMenuEntry : MonoBehaviour
{
	public UILabel descriptionLabel;
	public UILabel progressLabel;
	public LoadingBar progressBar;
	public Transform iconContainer;
	public Transform rewardIconContainer;
	public UILabel rewardCountLabel;
	/// <summary>
	/// Optional, may be null.
	/// </summary>
	public GameObject completeTick;

	public ChallengeTask challengeTask;
	public ChallengeItem challengeItem;

	private List<LootReward> lootRewards;

	// Container of several loots used for custom label, such as
	// collect letter task.
	public GameObject lettersContainer;
	public UILabel lettersLabel;

	/// <summary>
	/// If all loots have flied away, calling this method does not
	/// restore the entry.
	/// You should new another entry object for that purpose.
	/// </summary>
	private void OnDisable()
	{
		RemoveAllIcons();
		if (lootRewards != null)
		{
			// Rewards still in the list were not applied yet, since the coroutine removes each one
			// it applies.
			foreach (LootReward lootReward in lootRewards.ToArray())
			{
				MainController.instance.localPlayer.ApplyLootReward(lootReward);
			}
		}
	}

	private void Start()
	{
		if (challengeTask.CanClaimLoots())
		{
			lootRewards = challengeTask.CreateRewardletLootRewards(
				MainController.instance.localPlayer,
				challengeItem);
            if (lootRewards != null)
            {
                StartCoroutine(StartLootFlyIcons());
            }
		}
	}

	private void RemoveAllIcons()
	{
		GameObjectUtils.DestroyAllChildren(iconContainer);
		GameObjectUtils.DestroyAllChildren(rewardIconContainer);
	}

	public void SetChallengeTask(
		ChallengeTask challengeTask,
		ChallengeItem challengeItem)
	{
		this.challengeTask = challengeTask;
		this.challengeItem = challengeItem;

		descriptionLabel.text = LocalizationUtils.Get(
			challengeTask.description.name);

		// The float cast avoids integer division, and the ratio is capped at 1. For example, 3 of
		// 5 gives 0.6, while 7 of 5 gives 1.0.
		progressBar.SetProgress(
			Mathf.Min(
				1.0f,
				(float)challengeTask.GetCurrentValue() / challengeTask.GetMaxValue()
				));

		RefreshReward();
		RefreshLetterTaskUI();
	}

	private void RefreshReward()
	{
		RemoveAllIcons();
		challengeTask.description.CreateIcon(iconContainer);

		if (!challengeTask.lootsClaimed && challengeTask.loots != null)
		{
			// Only the first reward of the loot is shown, together with its count.
			LootReward rewardLoot = challengeTask.loots.rewards[0];
			rewardLoot.CreateIcon(rewardIconContainer);
			rewardCountLabel.gameObject.SetActive(true);
			rewardCountLabel.text = rewardLoot.GetCount().ToString();

			if (completeTick != null)
			{
				completeTick.SetActive(false);
			}
		}
		else
		{
			// Claimed or lootless tasks hide the count. The tick appears only when loots were
			// actually claimed.
			rewardCountLabel.gameObject.SetActive(false);

			// hide loot attribution & show complete tick
			if (completeTick != null && challengeTask.lootsClaimed)
			{
				completeTick.SetActive(true);
			}
		}
	}

	private void RefreshLetterTaskUI()
	{
		// Letter-collecting tasks show coloured letters in place of the numeric progress text.
		CollectLetterTask letterTask = challengeTask as CollectLetterTask;
		if (letterTask != null)
		{
			lettersContainer.SetActive(true);
			lettersLabel.text = letterTask.CreateColoredTextForLabel();
			progressLabel.gameObject.SetActive(false);
		}
		else
		{
			lettersContainer.SetActive(false);
			progressLabel.gameObject.SetActive(true);
			progressLabel.text = challengeTask.GetProgressText();


		}
	}

	private IEnumerator StartLootFlyIcons()
	{
		int count = lootRewards.Count;

		// Iterates a copy because each reward is removed from the list inside the loop.
		foreach (LootReward lootReward in lootRewards.ToArray())
		{
			// instant reward
			MainController.instance.localPlayer.ApplyLootReward(lootReward);
			lootRewards.Remove(lootReward);

			Flycon.CreateInUI(
				lootReward.CreateRewardletIcon(null),
				rewardIconContainer,
				FlyconManager.instance.GetTarget(lootReward.GetFlyconTargetLabel()));

			// Rewards are spread over about one second in total. With four rewards, each wait is
			// 0.25 seconds.
			yield return new WaitForSeconds(1.0f / count);
		}
        // Redraws after the last reward so the row reflects the task's current claim state.
        RefreshReward();
    }
}
