using System;

namespace Utils
{
	public static class ArrayUtils
	{
		public static bool Contains<T>(T[] array, T item)
		{
			return Array.IndexOf(array, item) >= 0;
		}

		/// <summary>
		/// For sorting from low to high: below 0 when a comes first, 0 when equal, above 0 when b
		/// comes first.
		/// </summary>
		public static int ComparerLowToHigh<T>(T a, T b) where T : IComparable<T>
		{
			return a.CompareTo(b);
		}
	}
}
