using System.Linq;
using Xunit;

public class TutorialTests : RunTest
{
	[Fact]
	public void TheFirstRunIsTheTutorialAndPassingItsStepsCompletesIt() {
		Play();
		Assert.True(game.IsInTutorial());
		Assert.Equal(new[] { 160500, 160601, 160602, 160603 }, game.activeTrackSections.Take(4).Select(s => s.trackSectionDescription.id));
		Assert.True(game.JumptutorialButton.activeSelf);
		Assert.False(game.controlButton.gameObject.activeSelf || game.pauseButton.activeSelf || game.helpSpriteButton.activeSelf);
		for (int i = 0; i < 30 && game.tutorialPanel.textLabel.text == ""; i++) Run("frames 1");
		Assert.Equal("Tap here to switch between tilting and buttons.", game.tutorialPanel.textLabel.text);
		Assert.True(game.tutorialPanel.transform.FindChild("HandClick1").gameObject.activeSelf);
		for (int i = 0; i < 30 && game.IsInTutorial(); i++) Run("frames 1");
		Assert.False(game.IsInTutorial());
		Assert.Equal("Tutorial completed!", game.bigTextPanel.label.text);
		Assert.False(Prefs.GetBool("tutorial", true));
		Assert.False(game.JumptutorialButton.activeSelf);
	}

	[Fact]
	public void SkippingTheTutorialClearsItsPrefAndStartsANormalRun() {
		Play();
		Run("click MainGame(Clone)/HUD/Skip", "frames 2");
		Assert.False(Prefs.GetBool("tutorial", true));
		Assert.False(game.IsInTutorial());
		Assert.Equal(0, game.trackGenerator.nextTrackSectionDescriptions.Count);
		Assert.False(game.JumptutorialButton.activeSelf);
	}

	[Fact]
	public void DyingInTheTutorialPutsThePlayerBackInTheStepToTryAgain() {
		Play();
		Run("call MainGame(Clone)/Player MonsterController.OnImpactDeath");
		Assert.True(player.IsDead());
		for (int i = 0; i < 150 && player.IsDead(); i++) Run("frames 1");
		Assert.False(player.IsDead());
		Assert.True(game.IsInTutorial());
		Assert.Same(game.currentTutorialTrackSection, game.currentTrackSection);
		Assert.Equal("Try again!", game.bigTextPanel.label.text);
		Assert.False(Menus.instance.extraLifePopupMenu.gameObject.activeSelf);
	}

	[Fact]
	public void TheBeginnerPanelsFadeIsClosedAndShownAgainWhenThePanelIs() {
		Run("click UI/Begin/Right/Close");
		Assert.False(Menus.instance.beginPanel.screenfade.activeSelf);
		Run("call UI/Begin GameObject.SetActive false", "call UI/Support GameObject.SetActive true", "call UI/Begin GameObject.SetActive true");
		Assert.True(Menus.instance.beginPanel.screenfade.activeSelf);
		Assert.True(Menus.instance.beginPanel.button_top.activeSelf);
		Assert.False(Menus.instance.beginPanel.button_right.activeSelf);
	}
}
