/*
 * Starts the game as the host does and checks what the start leaves behind: parts set up, launch
 * records in Prefs, the save file's layout, how a saved player returns after Restart, and what a
 * corrupt save or a downloaded XML file changes. StartGame, Restart and Run come from GameTest.
 * Restart reads the files and Prefs that the previous start wrote, so tests that check a restart
 * first save with "quit" or a pause.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Achievements;
using Utils;
using Xunit;

/* The start (MainController.Awake as the host runs it), the save it reads and writes, and the rules they rest on. */
public class StartTests : GameTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test.
	/// </summary>
	public StartTests() {
		// The language (a static of the game) outlives a start: a new process would begin without it.
		typeof(LocalizationUtils).GetField("currentLanguage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	string SavePath { get { return Path.Combine(dataPath, "save"); } }

	[Fact]
	public void StartSetsUpEveryPartAndANewPlayer() {
		MainController main = StartGame();
		// The load push is not logged after 148 frames but is logged by 150, so it fires between
		// those frames.
		Run("frames 148");
		Assert.DoesNotContain(log, l => l.Contains("U3dLoadGamePush"));
		Run("frames 2");
		Assert.Contains(log, l => l.Contains("U3dPlugin.U3dLoadGamePush()"));
		Assert.DoesNotContain(log, l => l.StartsWith("Error"));
		Assert.Contains(log, l => l.Contains("readandwrite error")); // the first scene's NetWork asked; no files server is up

		Assert.IsType<TrackSections.StraightSectionDescription>(DescriptionDatabase.FindDescription(160500));
		Assert.IsType<LocalDataStorage>(main.gameDataStorage);
		Assert.Equal(1, Prefs.GetInt("GameLaunchCount", 0));
		Assert.Equal(1, Prefs.GetInt("freeLuckyLunpan", 0));
		Assert.Equal("en", LocalizationUtils.GetCurrentLanguage());
		LocalizationUtils.SetTempReplacementText("amount", "5");
		Assert.Equal("5 m", LocalizationUtils.Get("DistanceAmount"));
		Assert.IsType<AndroidIABPurchaseManager>(IAPManager.purchaseManager);
		Assert.Contains(main.socialPlatformManager.leaderboards, l => l.id == 80001);
		Assert.True(main.socialPlatformManager.ready);
		Assert.NotNull(main.GetComponent<DateTimeManager>());
		Assert.NotNull(main.GetComponent<SettingManager>());
		Assert.NotNull(main.newUserPromotionManager);
		Assert.Equal(0, main.localPlayer.coins);
		Assert.Equal(70001, main.localPlayer.lastSelectedPenguin.id);
		// Starting writes no save file; the tests below write it with quit or a pause.
		Assert.False(File.Exists(SavePath));
	}

	[Fact]
	public void LaunchCountGrowsAndFirstLaunchTimeIsKept() {
		MainController main = StartGame();
		DateTime firstLaunch = Prefs.GetDateTime("firstLaunchTime");
		Assert.True(main.IsFirstLaunch());
		Run("quit");

		main = Restart();
		Assert.Equal(2, main.GetLaunchCount());
		Assert.False(main.IsFirstLaunch());
		Assert.Equal(firstLaunch, Prefs.GetDateTime("firstLaunchTime"));
	}

	[Theory]
	[InlineData("quit")]
	[InlineData("call MainController MainController.OnApplicationPause true")]
	public void SavedPlayerComesBackOnTheNextStart(string save) {
		LocalPlayer player = StartGame().localPlayer;
		player.coins = 1234;
		player.cash = 56;
		player.exp = 3;
		player.level = LevelDatabase.GetLevel(3);
		player.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(60005), 3);
		player.AddItems(DescriptionDatabase.FindDescription<ItemDescription>(70002), 1);
		((PenguinItem)player.FindItem(70002)).level = 2;
		player.lastSelectedPenguin = DescriptionDatabase.FindDescription<PenguinDescription>(70002);
		// A completeValue of at least 4 keeps a quarter of it at 1 or more, so the achievement is
		// partly done and its percent has something to carry over a restart.
		Achievement achievement = player.achievementManager.achievements.First(a => a.description.completeValue >= 4);
		achievement.TryReportProgress(achievement.description.completeValue / 4);
		float percent = achievement.percentCompleted;
		Run(save);

		byte[] file = File.ReadAllBytes(SavePath);
		Assert.Equal(6, file[0]); // checksum and XOR, no compression
		// Layout: byte 0 is the format, bytes 2 to 21 hold a 20-byte SHA-1, and the body starts at
		// byte 22. Applying the reversible XOR again gives the plain body that the hash covers.
		byte[] body = BinarySaveUtils.SimpleReversibleEncrypt(file.Skip(22).ToArray(), "SAVE_SECRET_KEY_PLACEHOLDER");
		Assert.Equal(file.Skip(2).Take(20), System.Security.Cryptography.SHA1.HashData(body));

		player = Restart().localPlayer;
		Assert.Equal(new[] { 1234, 56, 3 }, new[] { player.coins, player.cash, player.level.level });
		Assert.Equal(3, player.FindItem(60005).GetItemCount());
		Assert.Equal(2, ((PenguinItem)player.FindItem(70002)).level);
		Assert.Equal(70002, player.lastSelectedPenguin.id);
		Assert.Equal(percent, player.achievementManager.achievements.First(a => a.description.id == achievement.description.id).percentCompleted);
	}

	/* A save that fails its checksum gives way to the backup (written when a save was last read), then to a new player. */
	[Theory]
	[InlineData(false, 100)]
	[InlineData(true, 0)]
	public void CorruptSaveFallsBackToTheBackupThenToANewPlayer(bool corruptBackup, int coins) {
		// The first quit saves 100. Restart reads that save, which also writes the backup, before
		// 200 is saved.
		StartGame().localPlayer.coins = 100;
		Run("quit");
		Restart().localPlayer.coins = 200;
		Run("quit");
		Corrupt(SavePath);
		if (corruptBackup) Corrupt(Path.Combine(dataPath, "save_backup"));

		LocalPlayer player = Restart().localPlayer;
		// A corrupt save with a good backup gives the backup's 100. When both are corrupt the
		// result is a new player with 0 coins and the starting penguin 70001.
		Assert.Equal(coins, player.coins);
		Assert.Equal(70001, player.lastSelectedPenguin.id);
	}

	static void Corrupt(string path) {
		byte[] bytes = File.ReadAllBytes(path);
		// Flipping every bit of the last byte changes the body, so its SHA-1 no longer matches the
		// header.
		bytes[bytes.Length - 1] ^= 0xFF;
		File.WriteAllBytes(path, bytes);
	}

	/* A file downloaded to persistentDataPath/Resources/downloads/ replaces the bundled XML; the COMMON package's names start with "COMMON". */
	[Theory]
	[InlineData("MM", "", true)]
	[InlineData("COMMON", "COMMON", true)]
	[InlineData("MM", "COMMON", false)]
	public void DownloadedFileReplacesTheBundledOne(string packageType, string prefix, bool replaced) {
		string folder = Path.Combine(dataPath, "Resources", "downloads");
		Directory.CreateDirectory(folder);
		// An empty descriptions file under the given prefix; description 150005 disappears when
		// the game uses this file.
		File.WriteAllText(Path.Combine(folder, prefix + "iaps.xml"), "<descriptions/>");
		AlvaraHelper.packageType = packageType;

		StartGame();
		// MM reads the unprefixed name and COMMON reads the COMMON-prefixed one, so an MM package
		// ignores COMMONiaps.xml and 150005 stays.
		Assert.Equal(replaced, DescriptionDatabase.FindDescription(150005) == null);
	}
}
