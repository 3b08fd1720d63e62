using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Analytics events and the session, written to the log. Parameters added with AddEventParam go
/// with the next event only.
/// </summary>
public static class AnalyticsManager
{
	private static Dictionary<string, string> eventParams = new Dictionary<string, string>();

	/// <summary>
	/// A parameter added twice before an event keeps the later value.
	/// </summary>
	public static void AddEventParam(string name, string value)
	{
		eventParams[name] = value;
	}

	public static void LogEvent(string eventName)
	{
		Debug.Log("Analytics event: " + eventName + FormatEventParams());
	}

	/// <summary>
	/// An event with a value, such as the price of a purchase.
	/// </summary>
	public static void LogEvent(string eventName, float value)
	{
		Debug.Log("Analytics event: " + eventName + " value=" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + FormatEventParams());
	}

	public static void PauseSession()
	{
		Debug.Log("Analytics session paused");
	}

	public static void ResumeSession()
	{
		Debug.Log("Analytics session resumed");
	}

	public static void EndSession()
	{
		Debug.Log("Analytics session ended");
	}

	/// <summary>
	/// The pending parameters as " {name=value, ...}", or "" when there are none; they are used up.
	/// </summary>
	private static string FormatEventParams()
	{
		if (eventParams.Count == 0)
		{
			return "";
		}

		List<string> parts = new List<string>();
		foreach (KeyValuePair<string, string> pair in eventParams)
		{
			parts.Add(pair.Key + "=" + pair.Value);
		}
		eventParams.Clear();
		return " {" + string.Join(", ", parts.ToArray()) + "}";
	}
}
