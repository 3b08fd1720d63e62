using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

/* Base of the challenge, achievement, stamp card and level-up tests: the game started as the host
 * starts it, with the menus scene of ProgressScene.txt (the commands the closing note runs too). */
public abstract class ProgressTest : GameTest
{
	static readonly string[] Scene = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(Program.FindDataFolder()), "tests", "Game.Tests", "ProgressScene.txt"));

	/* The prefab cache (a static of the game) would keep the last session's destroyed prefabs. */
	protected static LocalPlayer Launch() {
		typeof(GameObjectDatabase).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		StartGame();
		Run(Scene);
		return MainController.instance.localPlayer;
	}

	/* Quits (the game saves) and starts again on the same saved data. */
	protected static LocalPlayer Relaunch() {
		Run("quit");
		Engine.Reset();
		((IDictionary)typeof(DescriptionDatabase).GetField("descriptions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		return Launch();
	}

	protected static string Text(string path) {
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}
}
