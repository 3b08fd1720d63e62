using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* Each test starts with a clean engine, no loaded descriptions and its own persistent data folder; what the game
 * logs is kept in log (an error after "Error: "). */
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> log = new List<string>();
	readonly List<Server> servers = new List<Server>();

	protected GameTest() {
		Debug.logged += OnLogged;
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		// The first scene's NetWork asks the files server at each start: no network, a port where nothing listens.
		Environment.SetEnvironmentVariable("WWW_HOSTS", "static.example:4001=127.0.0.1:1");
		Reset();
	}

	/* A clean engine, and the game's statics that outlive a start (descriptions and the caches made from them,
	 * prefs, the package the SDK names, prefabs) as a new process has them. */
	protected static void Reset() {
		Engine.Reset();
		DescriptionDatabase.Clear();
		foreach (Type type in new[] { typeof(PenguinDatabase), typeof(SupportCharacterDatabase), typeof(LevelDatabase), typeof(ClothingItemDatabase) })
			foreach (FieldInfo cache in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.Name.StartsWith("_")))
				cache.SetValue(null, null);
		Prefs.Reset();
		AlvaraHelper.packageType = "MM";
		GameObjectDatabase.instance.UnloadAll();
	}

	/* A next start in the same data folder, as after the app was closed. */
	protected static MainController Restart() {
		Reset();
		return StartGame();
	}

	/* The start, as the host makes it: MainController with data/descriptions, and AlvaraHelper. */
	protected static MainController StartGame() {
		return Program.Start(Program.FindDataFolder()).GetComponent<MainController>();
	}

	/* The text of the label at PATH (an active object). */
	protected static string Text(string path) {
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	/* Carries out host commands, as a user types them. */
	protected static void Run(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	/* A helper's popup (SupportCharacterPopup) at PATH, closed, with its labels, icon and "down" mark. */
	protected static void HelperPopup(string path) {
		Run("new " + path + " MenuBase", "call " + path + " MenuBase.Deactivate", "new " + path + " SupportCharacterPopup",
			"new " + path + "/Name UILabel", "new " + path + "/Level UILabel", "new " + path + "/Stats UILabel", "new " + path + "/Down", "new " + path + "/Icon");
		foreach (string field in new[] { "nameLabel Name", "levelLabel Level", "statsLabel Stats", "downlabel Down", "iconContainer Icon" })
			Run("set " + path + " SupportCharacterPopup." + field.Replace(" ", " @" + path + "/"));
	}

	/* A stubs/Servers server (MODE on PATH, at a free port) with the game's HOST pointed at it; it stops with the test. */
	protected Server StartServer(string mode, string path, string host) {
		Server server = new Server(mode, path, 0);
		servers.Add(server);
		Environment.SetEnvironmentVariable("WWW_HOSTS", Environment.GetEnvironmentVariable("WWW_HOSTS") + "," + host + "=127.0.0.1:" + server.port);
		return server;
	}

	void OnLogged(string message, string kind) {
		log.Add(kind == "Error" ? "Error: " + message : message);
	}

	public void Dispose() {
		Debug.logged -= OnLogged;
		foreach (Server server in servers) server.Dispose();
		Engine.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}
}
