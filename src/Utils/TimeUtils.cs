using UnityEngine;

namespace Utils
{
	/// <summary>
	/// Writes a duration in seconds as a count of its largest whole unit, rounded down: 90000
	/// seconds in days, hours or minutes is 1 day. The texts come from the localization keys
	/// TimeDays, TimeHours, TimeMinutes, TimeSeconds (Normal) and the same with "Short" appended,
	/// with the count filled in for {amount}.
	/// </summary>
	public static class TimeUtils
	{
		private const int SECONDS_PER_MINUTE = 60;
		private const int SECONDS_PER_HOUR = 60 * 60;
		private const int SECONDS_PER_DAY = 24 * 60 * 60;

		public static string GetTimeStringInDaysOrHoursOrMinutes(float seconds, TimeUnitStringFormat format)
		{
			if (seconds >= SECONDS_PER_DAY)
			{
				return GetTimeString(seconds, SECONDS_PER_DAY, "TimeDays", format);
			}
			if (seconds >= SECONDS_PER_HOUR)
			{
				return GetTimeString(seconds, SECONDS_PER_HOUR, "TimeHours", format);
			}
			return GetTimeString(seconds, SECONDS_PER_MINUTE, "TimeMinutes", format);
		}

		public static string GetTimeStringInHoursOrMinutesOrSeconds(float seconds, TimeUnitStringFormat format)
		{
			if (seconds >= SECONDS_PER_HOUR)
			{
				return GetTimeString(seconds, SECONDS_PER_HOUR, "TimeHours", format);
			}
			if (seconds >= SECONDS_PER_MINUTE)
			{
				return GetTimeString(seconds, SECONDS_PER_MINUTE, "TimeMinutes", format);
			}
			return GetTimeString(seconds, 1, "TimeSeconds", format);
		}

		public static string GetTimeStringInMinutesOrSeconds(float seconds, TimeUnitStringFormat format)
		{
			if (seconds >= SECONDS_PER_MINUTE)
			{
				return GetTimeString(seconds, SECONDS_PER_MINUTE, "TimeMinutes", format);
			}
			return GetTimeString(seconds, 1, "TimeSeconds", format);
		}

		private static string GetTimeString(float seconds, int secondsPerUnit, string key, TimeUnitStringFormat format)
		{
			int amount = Mathf.FloorToInt(seconds / secondsPerUnit);
			if (format == TimeUnitStringFormat.Short)
			{
				key += "Short";
			}
			LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
			return LocalizationUtils.Get(key);
		}
	}
}
