using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartLoadsDescriptionsAndANewPlayer() {
		MainController main = StartGame();
		Assert.Same(main, MainController.instance);
		Assert.NotNull(main.localPlayer);
		Assert.NotNull(DescriptionDatabase.FindDescription(160500));
	}
}
