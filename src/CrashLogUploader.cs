/*
 * Coroutine that posts a crash log to each upload endpoint in turn, stopping at the first request
 * that finishes without an error. The log goes as a base64 form field, together with the game
 * version and device details. It has to be run by a coroutine runner such as StartCoroutine.
 */
using System;
using System.Collections;
using UnityEngine;

public class CrashLogUploader
{
	public static IEnumerator Upload(byte[] data)
	{
		string[] urls = {
			"https://crashlog.example/upload",
			"https://crashlog-proxy.example/upload"
		};

		WWWForm form = new WWWForm();
		form.AddField("gamename", "com.example.game");
		form.AddField("gameversion", GameVersion.APP_VERSION);
		form.AddField("deviceid", SystemInfo.deviceUniqueIdentifier);
		form.AddField("platform", Application.platform.ToString());
		form.AddField("devicemodel", SystemInfo.deviceModel);
		form.AddField("os", SystemInfo.operatingSystem);
		form.AddField("data", Convert.ToBase64String(data));

		bool success = false;

		foreach (string url in urls)
		{
			WWW www = new WWW(url, form);
			// Yielding the WWW suspends the coroutine until the request completes, so the error is
			// checked only after the request has finished.
			yield return www;

			if (String.IsNullOrEmpty(www.error))
			{
				success = true;
				break;
			}
		}
	}
}
