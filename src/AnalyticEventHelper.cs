/*
 * Turns an integer into an analytics bucket label such as "1-10", "0-10" for zero, or "51+" above
 * an optional cap.
 */
using UnityEngine;

public class AnalyticEventHelper
{
	public static string GetValueBucketRange(int value, int bucketSize)
	{
		return GetValueBucketRange(value, bucketSize, 0);
	}

	public static string GetValueBucketRange(int value, int bucketSize, int maxBuckets)
	{
		if (maxBuckets > 0)
		{
			int maxValue = bucketSize * maxBuckets;
			if (value > maxValue)
			{
				return (maxValue + 1) + "+";
			}
		}
		if (bucketSize == 1)
		{
			return value.ToString();
		}
		int rangeStart = 0;
		int rangeEnd;
		if (value == 0)
		{
			rangeEnd = bucketSize;
		}
		else
		{
			// For value 25 and bucket 10: floor(24/10)*10 = 20, the end is 30 and the start
			// becomes 21, giving "21-30"; value 10 gives "1-10".
			rangeStart = Mathf.FloorToInt((value - 1) / (float)bucketSize) * bucketSize;
			rangeEnd = rangeStart + bucketSize;
			rangeStart++;
		}
		return rangeStart + "-" + rangeEnd;
	}
}
