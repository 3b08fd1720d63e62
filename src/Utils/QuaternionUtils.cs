using UnityEngine;

namespace Utils
{
	public static class QuaternionUtils
	{
		/// <summary>
		/// Quaternion.LookRotation, except that a zero direction (the target at the same point)
		/// has no rotation to look along, so the given fallback, usually the current rotation, is
		/// returned.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards, Quaternion fallbackRotation)
		{
			if (forward.sqrMagnitude < 1e-10f)
			{
				return fallbackRotation;
			}
			return Quaternion.LookRotation(forward, upwards);
		}
	}
}
