/*
 * Scene singleton that ensures the local player holds one ChallengeItem per challenge description
 * and drives them. Awake finds or creates the items, Start updates their sessions and then starts
 * their tasks, and OnDestroy stops all tasks before unregistering. UpdateChallengeItems passes the
 * current time from DateTimeManager to each item, and lookup helpers search the items in the order
 * of the description list.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class ChallengeManager : SingletonBehaviour
{
	public List<ChallengeItem> challengeItems = new List<ChallengeItem>();

	private ChallengeItem _dailyChallengeItem;
	private ChallengeItem _weeklyChallengeItem;

	private List<ChallengeDescription> _challengeDescriptions;

	public List<ChallengeDescription> challengeDescriptions
	{
		get
		{
			if (_challengeDescriptions == null)
			{
				// Loaded on first access and cached for the life of the manager.
				_challengeDescriptions = DescriptionDatabase.FindDescriptions<ChallengeDescription>();
			}
			return _challengeDescriptions;
		}
	}

	public ChallengeItem dailyChallengeItem
	{
		get
		{
			if (_dailyChallengeItem == null)
			{
				// A null result is not cached, so the lookup repeats on each access until the item
				// exists.
				_dailyChallengeItem = FindChallengeItem(120014);
			}
			return _dailyChallengeItem;
		}
	}

	public ChallengeItem weeklyChallengeItem
	{
		get
		{
			if (_weeklyChallengeItem == null)
			{
				_weeklyChallengeItem = FindChallengeItem(120015);
			}
			return _weeklyChallengeItem;
		}
	}
	
	void Awake()
	{
		RegisterInstance();

		// NOTE: there is an assumption that the number of challenge descriptions never change.
		// Otherwise we'll might have unused challenge items lying around.
		foreach (ChallengeDescription challengeDescription in this.challengeDescriptions)
		{
			// Items restored from the player's save are reused; only missing ones are created and
			// added to the player.
			ChallengeItem challengeItem = MainController.instance.localPlayer.FindItem(challengeDescription) as ChallengeItem;
			
			if (challengeItem == null)
			{
				challengeItem = challengeDescription.CreateChallengeItem();
				MainController.instance.localPlayer.AddItem(challengeItem);
			}

			this.challengeItems.Add(challengeItem);
		}
	}

	void Start()
	{
		// Sessions are updated first so any newly picked tasks exist and are started together with
		// the others below.
		UpdateChallengeItems();

		foreach (ChallengeItem challengeItem in this.challengeItems)
		{
			challengeItem.StartTasks();
		}
	}

	public static ChallengeManager instance
	{
		get
		{
			return GetInstance<ChallengeManager>();
		}
	}

	public ChallengeItem FindChallengeItem(int descriptionId)
	{
		foreach (ChallengeItem challengeItem in this.challengeItems)
		{
			if (challengeItem.description.id == descriptionId)
			{
				return challengeItem;
			}
		}

		return null;
	}

	// DateTimeManager is updated late, so we need to call this from
	// TutorialManager and WorldMap if we need an up-to-date challenge UI.
	public void UpdateChallengeItems()
	{
		foreach (ChallengeItem challengeItem in challengeItems)
		{
			challengeItem.Update(DateTimeManager.instance.Now);
		}
	}

	/// <summary>
	/// Returns the first incomplete task of type T in an active session, scanning items and tasks
	/// in list order, or null if none.
	/// </summary>
	public T FindActiveChallengeTaskWithType<T>() where T : ChallengeTask
	{
		foreach (ChallengeItem challengeItem in challengeItems)
		{
			if (challengeItem.IsSessionActive())
			{
				foreach (ChallengeTask task in challengeItem.tasks)
				{
					T challengeTask = task as T;

					if (challengeTask != null && !challengeTask.IsCompleted())
					{
						return challengeTask;
					}
				}
			}
		}

		return null;
	}

	void OnDestroy()
	{
		foreach (ChallengeItem challengeItem in challengeItems)
		{
			// Tasks are stopped before the instance is removed so they no longer receive events.
			challengeItem.StopTasks();
		}
		
		RemoveInstance();
	}
}
