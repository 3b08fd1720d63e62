using System.IO;

/* Base of the challenge, achievement, stamp card and level-up tests: the game started as the host
 * starts it, with the menus scene of ProgressScene.txt. */
public abstract class ProgressTest : GameTest
{
	static readonly string[] Scene = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(Program.FindDataFolder()), "tests", "Game.Tests", "ProgressScene.txt"));

	protected static LocalPlayer Launch() {
		StartGame();
		Run(Scene);
		return MainController.instance.localPlayer;
	}

	/* Quits (the game saves) and starts again on the same saved data. */
	protected static LocalPlayer Relaunch() {
		Run("quit");
		Reset();
		return Launch();
	}
}
