/*
 * Runs the promo-code claim flow against a local codes server that reads a codes file. The tests
 * check each reward type, that a code pays only once, and the alert shown for empty, short or
 * unknown codes or an unreachable server. The constructor writes the file, starts the server and
 * builds by script the menus a claim can reach: alert, loading, finished, helper list and helper
 * popup. It wires these into Menus before it creates the input and the claim button. Each test
 * types a code through Claim, then reads the player, the labels or the codes file.
 */
using System.IO;
using Utils;
using Xunit;

/* Promo codes: a code claimed through ClaimPromocodeButton against the codes server. */
public class PromoCodeTests : GameTest
{
	readonly string codes;
	readonly Server server;

	public PromoCodeTests() {
		// Each line is a ten-character code followed by its reward part; a claimed line gets "
		// used" appended, which the first test reads back.
		codes = Path.Combine(dataPath, "codes.txt");
		Directory.CreateDirectory(dataPath);
		File.WriteAllLines(codes, new[] { "GOLD000500 j|500", "CASH000050 z|50", "HELP000003 l|3", "ITEM060015 r|60015",
			"HELPERBOX1 h|90005" });
		server = StartServer("codes", codes, "codes.example");
		StartGame();
		Run("new Events GameEventManager", "new UI/Menus Menus",
			"new UI/Menus/Alert MenuBase InfoAlert", "new UI/Menus/Alert/Text UILabel", "new UI/Menus/Alert/Button UILabel",
			"set UI/Menus/Alert InfoAlert.label @UI/Menus/Alert/Text:UILabel",
			"set UI/Menus/Alert InfoAlert.buttonLabel @UI/Menus/Alert/Button:UILabel",
			"new UI/Menus/Loading MenuBase", "new UI/Menus/Done MenuBase PurchaseFinishedMenu", "new UI/Menus/Done/Text UILabel",
			"set UI/Menus/Done PurchaseFinishedMenu.label @UI/Menus/Done/Text:UILabel");
		// Builds a helper popup at this path; its Name child is the label the helper-box check
		// reads.
		HelperPopup("UI/Menus/HelperPopup");
		// Every menu is wired into Menus and then deactivated, so after a claim the active alert
		// or finished label holds that claim's text. The helpers menu is deactivated before
		// SupportCharacterMenu is added to it.
		Run("new UI/Menus/Helpers MenuBase", "call UI/Menus/Helpers MenuBase.Deactivate", "new UI/Menus/Helpers SupportCharacterMenu",
			"set UI/Menus Menus.infoAlert @UI/Menus/Alert:InfoAlert", "set UI/Menus Menus.LoadPanel @UI/Menus/Loading:MenuBase",
			"set UI/Menus Menus.purchaseFinishedMenu @UI/Menus/Done:PurchaseFinishedMenu",
			"set UI/Menus Menus.supportCharacterMenu @UI/Menus/Helpers:SupportCharacterMenu",
			"set UI/Menus Menus.supportCharacterUnlockedPopup @UI/Menus/HelperPopup:SupportCharacterPopup",
			"call UI/Menus/Alert MenuBase.Deactivate", "call UI/Menus/Loading MenuBase.Deactivate", "call UI/Menus/Done MenuBase.Deactivate",
			"new UI/Code/Input UIInput", "new UI/Code/Claim ClaimPromocodeButton",
			"set UI/Code/Claim ClaimPromocodeButton.promocodeInput @UI/Code/Input:UIInput", "frames 1");
	}

	static LocalPlayer player { get { return MainController.instance.localPlayer; } }

	static void Claim(string code) {
		// Sets the input's text directly instead of typing, clicks, and allows one frame for the
		// answer.
		Run("set UI/Code/Input UIInput.text " + code, "click UI/Code/Claim", "frames 1");
	}

	[Fact]
	public void ACodeGivesItsCoinsOnce() {
		Claim("GOLD000500");
		Assert.Equal(500, player.coins);
		Assert.Equal("500" + LocalizationUtils.Get("Gold"), Text("UI/Menus/Done/Text"));
		Assert.Contains("GOLD000500 j|500 used", File.ReadAllLines(codes));

		// With the server gone, the expected alert is still "already claimed", not the connection
		// failure the theory expects for a down server, so the game itself refuses the repeat and
		// coins stay at 500.
		server.Dispose();
		Claim("GOLD000500");
		Assert.Equal(LocalizationUtils.Get("CodeAlreadyClaimedOrExpired"), Text("UI/Menus/Alert/Text"));
		Assert.Equal(500, player.coins);
	}

	[Fact]
	public void EachAnswerTypeReachesThePlayer() {
		// Helpers are counted from the starting value, so the HELP code's 3 is checked as a
		// difference.
		int helpers = player.iHelpSpriteCount;
		Assert.False(player.OwnsItemWithDescriptionType<SupportCharacterDescription>());
		foreach (string code in new[] { "CASH000050", "HELP000003", "ITEM060015", "HELPERBOX1" }) Claim(code);
		Assert.Equal(50, player.cash);
		Assert.Equal(helpers + 3, player.iHelpSpriteCount);
		Assert.True(player.OwnsItem(60015));
		SupportCharacter helper = (SupportCharacter)player.FindItemWithDescriptionType<SupportCharacterDescription>();
		// The helper box gives a support character, and its localized name fills the helper popup.
		Assert.Equal(LocalizationUtils.Get(helper.supportCharacterDescription.name), Text("UI/Menus/HelperPopup/Name"));
	}

	[Theory]
	[InlineData("", "CodeCanNotEmpty", true)]
	[InlineData("ABC", "CodeMustLength_10", true)]
	[InlineData("NOSUCHCODE", "CodeAlreadyClaimedOrExpired", true)]
	[InlineData("GOLD000500", "ConnectionFailedPleaseTryAgainLater", false)]
	public void AWrongCodeOrADownServerShowsItsAlertAndGivesNothing(string code, string alert, bool serverUp) {
		// Only the last case disposes the server, and its code is valid, so the connection alert
		// can come only from the missing server.
		if (!serverUp) server.Dispose();
		Claim(code);
		Assert.Equal(LocalizationUtils.Get(alert), Text("UI/Menus/Alert/Text"));
		// Coins stay at 0 in every case, including the valid code that the down server could not
		// confirm.
		Assert.Equal(0, player.coins);
	}
}
