using UnityEngine;

namespace Utils
{
	public static class MathUtils
	{
		/// <summary>
		/// Rounds the value to the nearest multiple of the step: with a step of 0.02, 0.013 gives
		/// 0.02 and 0.009 gives 0. Small jitter around a value is snapped away.
		/// </summary>
		public static float SnapToValue(float value, float step)
		{
			return Mathf.RoundToInt(value / step) * step;
		}
	}
}
