using Powerups;
using UnityEngine;

/// <summary>
/// A power-up running on the player: a component of the player's object, enabled while it runs.
/// Restart starts it, Reset starts its time again (the same power-up picked up again), Finish ends
/// it. One with a duration ends by itself when the time is up.
/// </summary>
public abstract class ActivePowerup : MonoBehaviour
{
	public PowerupDescription powerupDescription;
	public PowerupAnimation powerupStartAnimation;

	private MonsterController _playerController;
	private float timeLeft;

	protected MonsterController playerController
	{
		get
		{
			if (_playerController == null)
			{
				_playerController = GetComponent<MonsterController>();
			}
			return _playerController;
		}
	}

	/// <summary>
	/// One that sits on the player from the start waits, disabled, until it is started.
	/// </summary>
	protected virtual void Awake()
	{
		if (powerupDescription == null)
		{
			enabled = false;
		}
	}

	public virtual void Restart()
	{
		enabled = true;
		timeLeft = GetDuration();
	}

	public virtual void Reset()
	{
		timeLeft = GetDuration();
	}

	public virtual void Finish()
	{
		enabled = false;
	}

	/// <summary>
	/// Seconds the power-up runs; 0 (the default) runs until it is finished.
	/// </summary>
	protected virtual float GetDuration()
	{
		return 0f;
	}

	protected virtual void Update()
	{
		if (timeLeft > 0f)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0f)
			{
				Finish();
			}
		}
	}
}
