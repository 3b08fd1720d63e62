/*
 * Keeps video ads in insertion order and answers availability by scanning them, returning the
 * first whose IsAvailable is true, or null if none is.
 */
using System.Collections.Generic;

public class VideoAdManager
{
	private List<VideoAd> videoAds = new List<VideoAd>();

	public void AddVideoAd(VideoAd videoAd)
	{
		videoAds.Add(videoAd);
	}

	public void ClearAllVideoAds()
	{
		videoAds.Clear();
	}

	public bool IsVideoAvailable()
	{
		return GetFirstAvailableVideo() != null;
	}

	public VideoAd GetFirstAvailableVideo()
	{
		int count = videoAds.Count;
		for (int i = 0; i < count; i++)
		{
			VideoAd videoAd = videoAds[i];
			if (videoAd.IsAvailable())
			{
				return videoAd;
			}
		}
		return null;
	}

	public bool HasSupportedAdProviders()
	{
		// Counts registered ads only, not whether any of them is available now.
		return videoAds.Count > 0;
	}
}
