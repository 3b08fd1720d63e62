using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* Each test starts with a clean engine, no loaded descriptions and its own persistent data folder. */
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest() {
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		Engine.Reset();
		((IDictionary)typeof(DescriptionDatabase).GetField("descriptions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
	}

	/* The start, as the host makes it: MainController with data/descriptions, and AlvaraHelper. */
	protected static MainController StartGame() {
		return Program.Start(Program.FindDataFolder()).GetComponent<MainController>();
	}

	/* Carries out host commands, as a user types them. */
	protected static void Run(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	public void Dispose() {
		Engine.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}
}
