using UnityEngine;
using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Finding, switching off and fading the cameras.
	/// </summary>
	public static class CameraUtils
	{
		/// <summary>
		/// The cameras that DisableAllCameras switched off, for EnableDisabledCameras.
		/// </summary>
		private static List<Camera> disabledCameras = new List<Camera>();

		/// <summary>
		/// The screen-covering fade shown now, if any.
		/// </summary>
		private static GameObject fadeObject;

		/// <summary>
		/// The first enabled camera that draws the layer, or null.
		/// </summary>
		public static Camera GetCameraForLayer(int layer)
		{
			int layerMask = 1 << layer;
			foreach (Camera camera in Camera.allCameras)
			{
				if ((camera.cullingMask & layerMask) != 0)
				{
					return camera;
				}
			}
			return null;
		}

		/// <summary>
		/// Switches off every enabled camera, for instance while a video ad covers the screen.
		/// </summary>
		public static void DisableAllCameras()
		{
			foreach (Camera camera in Camera.allCameras)
			{
				camera.enabled = false;
				disabledCameras.Add(camera);
			}
		}

		/// <summary>
		/// Switches back on the cameras that DisableAllCameras switched off and that still exist.
		/// </summary>
		public static void EnableDisabledCameras()
		{
			foreach (Camera camera in disabledCameras)
			{
				if (camera != null)
				{
					camera.enabled = true;
				}
			}
			disabledCameras.Clear();
		}

		/// <summary>
		/// Fades from black (fadeOut false) or to black (fadeOut true).
		/// </summary>
		public static void FadeCamera(float duration, bool fadeOut)
		{
			FadeCamera(duration, new Color(0f, 0f, 0f, 1f), fadeOut);
		}

		/// <summary>
		/// Covers the screen with the colour and fades it away over the duration (fadeOut false),
		/// or fades the colour in and keeps the screen covered (fadeOut true) until the next fade.
		/// A new fade replaces the one shown.
		/// </summary>
		public static void FadeCamera(float duration, Color color, bool fadeOut)
		{
			if (fadeObject != null)
			{
				Object.Destroy(fadeObject);
			}

			fadeObject = new GameObject("CameraFade");
			CameraFade cameraFade = fadeObject.AddComponent<CameraFade>();
			cameraFade.color = color;
			cameraFade.duration = duration;
			cameraFade.fadeOut = fadeOut;
			cameraFade.startTime = Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Draws the colour over the whole screen with the fade's current opacity, in real time so
		/// that a paused game still fades.
		/// </summary>
		private class CameraFade : MonoBehaviour
		{
			public Color color;
			public float duration;
			public bool fadeOut;
			public float startTime;

			private float GetProgress()
			{
				if (duration <= 0f)
				{
					return 1f;
				}
				return Mathf.Clamp((Time.realtimeSinceStartup - startTime) / duration, 0f, 1f);
			}

			private void Update()
			{
				if (!fadeOut && GetProgress() >= 1f)
				{
					Destroy(gameObject);
				}
			}

			private void OnGUI()
			{
				float progress = GetProgress();
				Color fadeColor = color;
				fadeColor.a = color.a * (fadeOut ? progress : 1f - progress);
				GUI.backgroundColor = fadeColor;
				GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), "");
			}
		}
	}
}
