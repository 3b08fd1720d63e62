/*
 * Starts the game and checks that a TapjoyEventManager is on the main controller after one frame,
 * and that events sent through GameEventManager show in the log as analytics events and as
 * U3dPlugin statistics calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdsAndAnalyticsTests : GameTest
{
	[Fact]
	public void AdProvidersAreSetUpAtTheStart() {
		MainController main = StartGame();
		Run("frames 1");
		Assert.NotNull(main.GetComponent<TapjoyEventManager>());
	}

	[Fact]
	public void GameEventsReachAnalyticsAndTheSdkStatistics() {
		StartGame();
		Run("new Game GameEventManager", "frames 1");
		GameEventManager.instance.NotifyTutorialStarted();
		GameEventManager.instance.NotifyControlButtonShow();
		Run("frames 1");
		Assert.Contains("Analytics event: Game Start", log);
		Assert.Contains("Analytics event: Tutorial Started", log);
		Assert.Contains(log, line => line.StartsWith("U3dPlugin.U3dEventStatistics"));
	}
}
