/*
 * Rewarded video ad that wires static AdColony callbacks in Show. On iOS players it also mutes
 * music while a video plays, if the music preference is on, and disables cameras, then restores
 * both when the video ends. The reward result clears all three callbacks and reports success
 * through OnCompleted. Availability comes from AdColonyAccess.IsV4VCAvailable.
 */
using Utils;
using UnityEngine;

public class AdColonyRewardedVideoAd : VideoAd
{
	public override void Show()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			AdColony.OnVideoStarted = OnV4VCVideoStarted;
			AdColony.OnVideoFinished = OnV4VCVideoFinished;
		}
		AdColony.OnV4VCResult = OnV4VCResult;
	}

	public override int GetRewardCurrency()
	{
		return 1;
	}

	public override bool IsAvailable()
	{
		return AdColonyAccess.IsV4VCAvailable();
	}

	public override bool IsSupported()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}

	private void OnV4VCResult(bool success, string name, int amount)
	{
		// Clearing the callbacks before reporting keeps a later AdColony result from reaching this
		// instance again.
		AdColony.OnVideoStarted = null;
		AdColony.OnVideoFinished = null;
		AdColony.OnV4VCResult = null;
		OnCompleted(success);
	}

	private void OnV4VCVideoStarted()
	{
		if (Prefs.GetBool("music", false))
		{
			AudioUtils.SetMute(true, AudioChannelType.Music);
		}
		CameraUtils.DisableAllCameras();
	}

	private void OnV4VCVideoFinished(bool adShown)
	{
		if (Prefs.GetBool("music", false))
		{
			AudioUtils.SetMute(false, AudioChannelType.Music);
		}
		CameraUtils.EnableDisabledCameras();
	}
}
