using UnityEngine;

/// <summary>
/// The analytics custom dimensions: values that describe the player rather than one event.
/// </summary>
public static class CustomDimensionDatabase
{
	/// <summary>
	/// Sends the player's current dimensions (level and number of launches) to the analytics log;
	/// called whenever the game is saved.
	/// </summary>
	public static void SaveCustomDimensions()
	{
		MainController mainController = MainController.instance;
		Debug.Log("Analytics custom dimensions: Player Level=" + mainController.localPlayer.level.level
		          + ", Launch Count=" + mainController.GetLaunchCount());
	}
}
