using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* Each test starts with a clean engine and its own persistent data folder. */
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest() {
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		Engine.Reset();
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
