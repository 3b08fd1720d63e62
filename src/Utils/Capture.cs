using UnityEngine;

namespace Utils
{
	/// <summary>
	/// Screenshots of what the given cameras show, at the screen's size. Nothing is drawn by the
	/// engine stand-in, so the picture is blank.
	/// </summary>
	public static class Capture
	{
		public static Texture2D CaptureScreenshot(Camera[] cameras)
		{
			return new Texture2D(Screen.width, Screen.height);
		}

		/// <summary>
		/// Writes the screenshot to the path as a PNG file.
		/// </summary>
		public static void CaptureScreenshotToPath(Camera[] cameras, string path)
		{
			CaptureScreenshotToPathTexture2D(cameras, path);
		}

		/// <summary>
		/// Writes the screenshot to the path as a PNG file and returns it.
		/// </summary>
		public static Texture2D CaptureScreenshotToPathTexture2D(Camera[] cameras, string path)
		{
			Texture2D screenshot = CaptureScreenshot(cameras);
			System.IO.File.WriteAllBytes(path, screenshot.EncodeToPNG());
			return screenshot;
		}
	}
}
