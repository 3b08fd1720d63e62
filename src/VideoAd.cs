/*
 * Subclasses implement showing and availability checks and call OnCompleted, which raises
 * CompletedEvent with the ad and its success flag.
 */
using System;
using EventExtension;

public abstract class VideoAd
{
	public abstract void Show();

	public abstract int GetRewardCurrency();

	public abstract bool IsAvailable();

	public abstract bool IsSupported();

	public event Action<VideoAd, bool> CompletedEvent;

	public void OnCompleted(bool success)
	{
		CompletedEvent.Fire(this, success);
	}
}
