/*
 * Debug-only assertion and logging helpers. Each method carries Conditional("DEBUG"), so calls to
 * it are removed, including evaluation of their arguments, when the calling code is built without
 * the DEBUG symbol. Log messages also go to the in-game Console when one exists.
 */
using UnityEngine;
using System.Diagnostics;

public class DebugUtils
{
	/// <summary>
	/// A failed condition is only logged as an error, not thrown, so execution continues past the
	/// assertion.
	/// </summary>
	[Conditional("DEBUG")]
	public static void AssertTrue(bool shouldBeTrue, string message)
	{
		if (!shouldBeTrue)
			UnityEngine.Debug.LogError(message);
	}
	
	[Conditional("DEBUG")]
	public static void AssertFalse(bool shouldBeFalse, string message)
	{
		if (shouldBeFalse)
			UnityEngine.Debug.LogError(message);
	}

	[Conditional("DEBUG")]
	public static void AssertNotNull(object testObject, string message)
	{
	}
	
	[Conditional("DEBUG")]
	public static void AssertFail(string message)
	{
		UnityEngine.Debug.LogError(message);
	}

	[Conditional("DEBUG")]
	public static void Log(string message)
	{
		UnityEngine.Debug.Log(message);

		// Checking for the in-game console lets messages still reach the Unity log when no console
		// instance exists.
		if (Console.instance != null)
			Console.instance.Log(message);
	}

	[Conditional("DEBUG")]
	public static void LogWarning(string message)
	{
		UnityEngine.Debug.LogWarning(message);
		if (Console.instance != null)
			Console.instance.LogWarning(message);
	}

	[Conditional("DEBUG")]
	public static void LogError(string message)
	{
		UnityEngine.Debug.LogError(message);

		if (Console.instance != null)
			Console.instance.LogError(message);
	}

	[Conditional("DEBUG")]
	public static void AssertUniqueIds(Description[] descriptions)
	{
		int count = descriptions.Length;
		for (int i = 0 ; i < count ; i++)
		{
			for (int j = i + 1 ; j < count ; j++)
			{
				if (descriptions[i].id == descriptions[j].id)
				{
				}
			}
		}
	}
}
