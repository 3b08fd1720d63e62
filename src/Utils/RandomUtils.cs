using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Random picks on top of UnityEngine.Random.
	/// </summary>
	public static class RandomUtils
	{
		/// <summary>
		/// An integer from min up to but not including max; min when max is not above min.
		/// </summary>
		public static int RangeInt(int min, int max)
		{
			return UnityEngine.Random.Range(min, max);
		}

		/// <summary>
		/// A number from min to max, both included.
		/// </summary>
		public static float RangeFloat(float min, float max)
		{
			return UnityEngine.Random.Range(min, max);
		}

		/// <summary>
		/// One element at random (an array or a list); the default value (null for objects) when
		/// there are none.
		/// </summary>
		public static T PickRandomFromArray<T>(IList<T> array)
		{
			if (array.Count == 0)
			{
				return default(T);
			}
			return array[RangeInt(0, array.Count)];
		}

		/// <summary>
		/// An index picked with a chance in proportion to its weight: weights 1 and 3 pick index 1
		/// three times as often as index 0. Returns -1 when the weights add up to 0 or less.
		/// </summary>
		public static int PickRandomWeightedFloats(float[] weights)
		{
			float totalWeight = 0f;
			foreach (float weight in weights)
			{
				totalWeight += weight;
			}
			if (totalWeight <= 0f)
			{
				return -1;
			}

			float randomValue = RangeFloat(0f, totalWeight);
			for (int i = 0; i < weights.Length; i++)
			{
				if (weights[i] > 0f && randomValue < weights[i])
				{
					return i;
				}
				randomValue -= weights[i];
			}

			// A value of exactly the total falls past the end: it belongs to the last positive weight.
			for (int i = weights.Length - 1; i >= 0; i--)
			{
				if (weights[i] > 0f)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
