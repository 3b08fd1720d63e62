using UnityEngine;

namespace Utils
{
	public static class InputUtils
	{
		/// <summary>
		/// The device's acceleration in g along its axes (x to the right), which tilting the device
		/// changes. The engine stand-in's Input has no accelerometer, so it reads zero on every
		/// axis: no tilt.
		/// </summary>
		public static Vector3 GetAcceleration()
		{
			return Vector3.zero;
		}
	}
}
