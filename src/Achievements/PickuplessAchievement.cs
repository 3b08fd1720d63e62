using UnityEngine;
using Achievements.Descriptions;
using Powerups;

namespace Achievements
{
	/// <summary>
	/// Takes the distance of a run in which nothing was picked up as achievementValue, so the best
	/// such run counts.
	/// </summary>
	public class PickuplessAchievement : Achievement
	{
		/// <summary>
		/// True once anything has been picked up in the current run.
		/// </summary>
		private bool pickedUp;

		public PickuplessAchievement(AchievementDescription description, AchievementManager manager)
			: base(description, manager)
		{
		}

		public override void RegisterListeners()
		{
			// The event manager may not exist yet, so the subscribe and unsubscribe are both
			// skipped then.
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GameStartEvent += OnGameStartEvent;
				GameEventManager.instance.CoinPickupEvent += OnCoinPickupEvent;
				GameEventManager.instance.StarPickupEvent += OnStarPickupEvent;
				GameEventManager.instance.TokenPickupEvent += OnPickupEvent;
				GameEventManager.instance.LetterPickupEvent += OnLetterPickupEvent;
				GameEventManager.instance.PowerupPickedUpEvent += OnPowerupPickedUpEvent;
				GameEventManager.instance.GameOverEvent += OnGameOverEvent;
			}
		}

		public override void RemoveListeners()
		{
			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.GameStartEvent -= OnGameStartEvent;
				GameEventManager.instance.CoinPickupEvent -= OnCoinPickupEvent;
				GameEventManager.instance.StarPickupEvent -= OnStarPickupEvent;
				GameEventManager.instance.TokenPickupEvent -= OnPickupEvent;
				GameEventManager.instance.LetterPickupEvent -= OnLetterPickupEvent;
				GameEventManager.instance.PowerupPickedUpEvent -= OnPowerupPickedUpEvent;
				GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
			}
		}

		public void OnGameStartEvent()
		{
			pickedUp = false;
		}

		public void OnCoinPickupEvent(CoinPickupDescription coinPickupDescription)
		{
			OnPickupEvent();
		}

		public void OnStarPickupEvent(StarPickupDescription starPickupDescription)
		{
			OnPickupEvent();
		}

		public void OnLetterPickupEvent(char letter)
		{
			OnPickupEvent();
		}

		public void OnPowerupPickedUpEvent(PowerupDescription powerupDescription)
		{
			OnPickupEvent();
		}

		public void OnPickupEvent()
		{
			pickedUp = true;
		}

		public void OnGameOverEvent()
		{
			// The distance is rounded down; a shorter pickupless run than the best one changes
			// nothing.
			if (!pickedUp)
			{
				TryReportProgress(Mathf.FloorToInt(MainGame.instance.distance));
			}
		}
	}
}
