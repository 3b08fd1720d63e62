using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// What the game asks of the device: its language, folders, screenshots, the photo album, web and
/// store pages and native alerts. The device's own windows and apps are not here, so pages to
/// open and alerts to show are written to the log, and the photo album is a folder under the
/// persistent data path.
/// </summary>
public class BasePlatform
{
	/// <summary>
	/// The folder under the persistent data path that stands for the photo album.
	/// </summary>
	private const string PHOTO_ALBUM_FOLDER = "PhotoAlbum";

	/// <summary>
	/// The app's ids in the app stores, for its own store page.
	/// </summary>
	public AppID appID = new AppID();

	/// <summary>
	/// The platform object for the device the game runs on.
	/// </summary>
	public static BasePlatform GetPlatform()
	{
		return new BasePlatform();
	}

	/// <summary>
	/// The language the device's user interface is set to, as a culture name such as "en-US" or
	/// "zh-CN"; empty when the device names none.
	/// </summary>
	public string GetCurrentLanguage()
	{
		return CultureInfo.CurrentUICulture.Name;
	}

	/// <summary>
	/// Deletes the folder with everything in it, if it exists, and then makes it again empty when
	/// recreate is set.
	/// </summary>
	public void DeleteDirectory(string path, bool recreate)
	{
		if (Directory.Exists(path))
		{
			Directory.Delete(path, true);
		}
		if (recreate)
		{
			Directory.CreateDirectory(path);
		}
	}

	/// <summary>
	/// Where a screenshot with this path relative to the persistent data folder is written.
	/// </summary>
	public string GetScreenshotPath(string relativePath)
	{
		return Application.persistentDataPath + "/" + relativePath;
	}

	/// <summary>
	/// Copies the image into the album, under a name made from the current time so that earlier
	/// pictures stay.
	/// </summary>
	public void CopyImageToPhotoAlbum(string imagePath, string albumName)
	{
		string albumPath = Path.Combine(Application.persistentDataPath, PHOTO_ALBUM_FOLDER, albumName);
		Directory.CreateDirectory(albumPath);
		string copyPath = Path.Combine(albumPath, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + Path.GetExtension(imagePath));
		File.Copy(imagePath, copyPath, true);
		Debug.Log("Image copied to the photo album: " + copyPath);
	}

	public void ShowWebPage(string url)
	{
		Debug.Log("Open web page: " + url);
	}

	/// <summary>
	/// Opens the app's page in the store of this platform: the App Store on iOS, the Windows Phone
	/// Store on WP8 and Google Play elsewhere.
	/// </summary>
	public void OpenAppPage(AppID appId)
	{
		string url;
		switch (RuntimePlatformUtils.GetCurrentPlatformGroup())
		{
			case RuntimePlatformGroup.IOS:
				url = "https://itunes.apple.com/app/id" + GetStoreID(appId, AppStoreIDType.ITUNES_APPLE_ID);
				break;
			case RuntimePlatformGroup.WP8:
				url = "https://www.windowsphone.com/s?appid=" + GetStoreID(appId, AppStoreIDType.WP8_APP_ID);
				break;
			default:
				url = "https://play.google.com/store/apps/details?id=" + GetStoreID(appId, AppStoreIDType.GOOGLE_PLAY);
				break;
		}
		ShowWebPage(url);
	}

	/// <summary>
	/// A null or missing title is left out.
	/// </summary>
	public void ShowNativeAlert(string title, string message, string[] buttons)
	{
		Debug.Log("Native alert: " + (title != null ? title + ": " : "") + message + " [" + string.Join(" | ", buttons) + "]");
	}

	private static string GetStoreID(AppID appId, AppStoreIDType storeIDType)
	{
		string id;
		appId.ids.TryGetValue(storeIDType, out id);
		return id;
	}
}
