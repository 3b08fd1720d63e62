using Utils;

/// <summary>
/// Tells the player they reached the next level.  Showing it levels the player up by one, so
/// ShowPopups can show it once for every level the experience is enough for.
/// </summary>
public class LevelUpMenu : MenuElement {
	public UILabel levelLabel;

	public void Show() {
		LocalPlayer localPlayer = MainController.instance.localPlayer;
		localPlayer.LevelUp();
		// Told after the level up: the game event reads the new level.
		GameEventManager.instance.NotifyPlayerLevelUp();
		LocalizationUtils.SetTempReplacementText("level", localPlayer.level.level.ToString());
		levelLabel.text = LocalizationUtils.Get("LevelAmount");
		menuBase.Activate();
	}
}
