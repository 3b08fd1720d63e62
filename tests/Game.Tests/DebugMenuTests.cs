/*
 * Builds a minimal debug page by host commands, opens it from an options page, and presses its
 * rows by description id. Each row's effect is checked on the player, the game clock, the
 * language, the music volume and the save. Process-wide settings that a test changes are restored
 * in finally blocks, because they outlive the engine reset between tests.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Utils;
using Xunit;

/* The debug menu: DebugMenu builds its rows when its page opens and keeps them while it is open. */
public class DebugMenuTests : GameTest
{
	/* Opens the debug page from the options page; each row is named after its description's id. */
	static void OpenDebugMenu() {
		// The grid and both row prefabs must be assigned to DebugMenu before ActivateNextMenu
		// opens the page, because the rows are built at that moment.
		Run("call MainController MainController.OnApplicationPause true",
			"new Options MenuBase", "new Debug MenuBase", "call Debug MenuBase.Deactivate", "new Debug/Grid UIGrid", "new Debug/Menu DebugMenu",
			"prefab DebugRow DebugActionEntry UILabel", "set DebugRow DebugActionEntry.nameLabel @DebugRow:UILabel",
			"prefab DebugValueRow DebugValueEntry UILabel UIInput", "set DebugValueRow DebugValueEntry.nameLabel @DebugValueRow:UILabel",
			"set DebugValueRow DebugValueEntry.valueInput @DebugValueRow:UIInput", "set Debug/Menu DebugMenu.grid @Debug/Grid:UIGrid",
			"set Debug/Menu DebugMenu.debugEntryPrefab @DebugRow", "set Debug/Menu DebugMenu.debugValueEntryPrefab @DebugValueRow",
			"call Options MenuBase.ActivateNextMenu @Debug:MenuBase false false");
		Transform grid = GameObject.Find("Debug/Grid").transform;
		// Every clone carries its prefab's name, so each row is renamed to its description id to
		// give it a unique path to click.
		foreach (Transform row in grid) row.name = row.GetComponent<DebugEntry>().description.id.ToString();
	}

	[Fact]
	public void DebugRowsActOnPlayerClockLanguageVolumeAndSave() {
		MainController main = StartGame();
		OpenDebugMenu();
		try {
			// Rows 290001, 290002 and 290004 are expected to set cash to 1000 and coins to 100000,
			// and to move the clock 86400 seconds, one day, ahead.
			Run("click Debug/Grid/290001", "click Debug/Grid/290002", "click Debug/Grid/290004");
			Assert.Equal(1000, main.localPlayer.cash);
			Assert.Equal(100000, main.localPlayer.coins);
			Assert.Equal(86400f, DateTimeManager.instance.timeOffset);
			// Row 290005 brings the offset back to 0. After row 290006 a localization key comes
			// back unchanged, which the finally block undoes by setting English again.
			Run("click Debug/Grid/290005", "click Debug/Grid/290006");
			Assert.Equal(0f, DateTimeManager.instance.timeOffset);
			Assert.Equal("DistanceAmount", LocalizationUtils.Get("DistanceAmount"));

			// The non-numeric submit is ignored: both the volume and the input text keep 0.25 from
			// the first submit.
			Run("call Debug/Grid/290007 DebugValueEntry.OnSubmit 0.25", "call Debug/Grid/290007 DebugValueEntry.OnSubmit loud");
			Assert.Equal(0.25f, AudioUtils.GetVolume(AudioChannelType.Music));
			Assert.Equal("0.25", GameObject.Find("290007").GetComponent<UIInput>().text);

			// Row 290003 deletes the save file. Starting again through the loading scene then
			// reaches main with a player holding 0 coins.
			Run("click Debug/Grid/290003");
			Assert.False(File.Exists(Path.Combine(dataPath, "save")));
			Run("frames 1", "new Loading BradevioMainController", "frames 2");
			Assert.Equal("main", Application.loadedLevelName);
			Assert.Equal(0, MainController.instance.localPlayer.coins);
		} finally {
			LocalizationUtils.SetCurrentLanguage("en");
			AudioUtils.SetVolume(1f, AudioChannelType.Music);
		}
	}

	[Fact]
	public void TheOpenDebugMenuStaysWithItsRowsAfterAFrame() {
		MainController main = StartGame();
		OpenDebugMenu();
		// A frame passes while the page is open, and the coin row must still exist and still work
		// after it.
		Run("frames 1", "click Debug/Grid/290002");
		Assert.NotNull(GameObject.Find("Debug/Menu"));
		Assert.Equal(100000, main.localPlayer.coins);
	}

	[Fact]
	public void AVolumeShownWithADecimalCommaIsKeptWhenSubmittedUnchanged() {
		StartGame();
		CultureInfo culture = CultureInfo.CurrentCulture;
		// A copy of the invariant culture with a comma as decimal separator and a dot as group
		// separator, under which 0.25 is written as 0,25.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		try {
			AudioUtils.SetVolume(0.25f, AudioChannelType.Music);
			CultureInfo.CurrentCulture = comma;
			OpenDebugMenu();
			// Submits the input text exactly as it is displayed under the comma culture; it must
			// parse back to 0.25.
			Run("call Debug/Grid/290007 DebugValueEntry.OnSubmit " + GameObject.Find("290007").GetComponent<UIInput>().text);
			Assert.Equal(0.25f, AudioUtils.GetVolume(AudioChannelType.Music));
		} finally {
			CultureInfo.CurrentCulture = culture;
			AudioUtils.SetVolume(1f, AudioChannelType.Music);
		}
	}

	[Fact]
	public void ConsoleShowsWhatDebugUtilsLogged() {
		Run("new UI/Console Console", "frames 1");
		DebugUtils.Log("hello");
		DebugUtils.LogError("bad");
		// Console keeps its lines in the private textBuffer field, which is read through
		// reflection. The error line comes back wrapped in the colour markup shown.
		var lines = (List<string>)typeof(Console).GetField("textBuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Console.instance);
		Assert.Equal(new[] { "hello", "[FF0000]bad[-]" }, lines);
	}
}
