using System;
using UnityEngine;

public static class RuntimePlatformUtils
{
	/// <summary>
	/// The group's name, case ignored; an unknown name throws.
	/// </summary>
	public static RuntimePlatformGroup ParseRuntimePlatformGroup(string name)
	{
		return (RuntimePlatformGroup)Enum.Parse(typeof(RuntimePlatformGroup), name, true);
	}

	public static RuntimePlatformGroup GetCurrentPlatformGroup()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return RuntimePlatformGroup.IOS;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			return RuntimePlatformGroup.Android;
		}
		if (Application.platform == RuntimePlatform.WP8Player)
		{
			return RuntimePlatformGroup.WP8;
		}
		return RuntimePlatformGroup.Desktop;
	}

	/// <summary>
	/// True when the running platform is in one of the groups; an empty list matches none.
	/// </summary>
	public static bool MatchCurrentPlatformGroups(RuntimePlatformGroup[] platformGroups)
	{
		return Array.IndexOf(platformGroups, GetCurrentPlatformGroup()) >= 0;
	}
}
