using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/* Remote shop files: NetWork downloads the shop files from the files server when their version changed. */
public class ShopFilesTests : StoreTest
{
	readonly string shop, downloads;

	public ShopFilesTests() {
		shop = Path.Combine(dataPath, "shop");
		downloads = Path.Combine(dataPath, "Resources", "downloads");
		Directory.CreateDirectory(shop);
		StartServer("files", shop, "static.example:4001");
	}

	void Serve(string version, int appScoreId) {
		File.WriteAllText(Path.Combine(shop, "iapsVersion.txt"), version + "\n");
		File.WriteAllText(Path.Combine(shop, "appScore.xml"),
			"<!--#" + version + "#--><descriptions><appScore id=\"" + appScoreId + "\" packageid=\"PRO\" url=\"0\"/></descriptions>");
	}

	/* A start of the game (after the first, a next one), in a new process; the first scene's NetWork downloads. */
	static void StartWithNetWork() {
		foreach (FieldInfo f in typeof(NetWork).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			if (f.FieldType == typeof(bool)) f.SetValue(null, false);
		typeof(NetWork).GetField("version", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "0");
		Restart();
		Run("frames 4");
	}

	[Fact]
	public void FilesOfANewVersionAreLoadedAtTheNextStart() {
		Serve("2", 259001);
		StartWithNetWork();
		Assert.Null(DescriptionDatabase.FindDescription(259001));
		Assert.Contains("#2#", File.ReadAllText(Path.Combine(downloads, "appScore.xml")));

		StartWithNetWork();
		Assert.NotNull(DescriptionDatabase.FindDescription(259001));
		Assert.Null(DescriptionDatabase.FindDescription(250001));
	}

	[Theory]
	[InlineData("2", 259002)]
	[InlineData("3", 259003)]
	public void OnlyAChangedVersionIsDownloadedAgain(string secondVersion, int expectedId) {
		Serve("2", 259002);
		StartWithNetWork();
		Serve(secondVersion, 259003);
		StartWithNetWork();
		Assert.Contains("id=\"" + expectedId + "\"", File.ReadAllText(Path.Combine(downloads, "appScore.xml")));
	}

	/* With no version file on the server (404), the shop files are downloaded all the same. */
	[Fact]
	public void NoVersionFileStillDownloadsTheFiles() {
		File.WriteAllText(Path.Combine(shop, "iaps.xml"), "<descriptions/>");
		StartWithNetWork();
		Assert.True(File.Exists(Path.Combine(downloads, "iaps.xml")));
	}

	/* The files server's own shop files, downloaded, give the next start's coin shop every row. */
	[Fact]
	public void TheServersShopFilesFillTheCoinShop() {
		foreach (string file in Directory.GetFiles(Path.Combine(Program.FindDataFolder(), "..", "stubs", "Servers", "shop")))
			File.Copy(file, Path.Combine(shop, Path.GetFileName(file)));
		StartWithNetWork();
		StartWithNetWork();
		Run((Root + Shop + "\nclick UI/Home/Plus").Split('\n'));
		Assert.Equal(12, Find("UI/Shop/Currency/Grid").transform.childCount);
	}
}
