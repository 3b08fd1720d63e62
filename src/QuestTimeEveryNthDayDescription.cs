/*
 * Repeats a window every dayCount days, starting at hour:minute on days that lie a whole multiple
 * of dayCount days after the epoch the code sets. Each window lasts exactly dayCount days, so the
 * windows follow one another with no gap. GetStartDateTime returns the window that contains now.
 */
using UnityEngine;
using System;
using System.Xml.Linq;

public class QuestTimeEveryNthDayDescription : QuestTimeDescription
{
	public int dayCount;
	public int hour;
	public int minute;

	public QuestTimeEveryNthDayDescription() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		dayCount = ParseIntXmlAttribute(element,	"dayCount",	1);
		hour = ParseIntXmlAttribute(element,	"hour",	0);
		minute = ParseIntXmlAttribute(element,	"minute",	0);
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime alignedDate = GetNthDayAlignedDateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day);
		DateTime startDateTime = new DateTime(alignedDate.Year, alignedDate.Month, alignedDate.Day, hour, minute, 0);
		// Before hour:minute on an aligned day, the window still open is the one that began
		// dayCount days earlier.
		if (startDateTime > nowDateTime) {
			startDateTime = startDateTime.AddDays(-dayCount);
		}
		
		return startDateTime;
	}

	DateTime GetNthDayAlignedDateTime(int year, int month, int day) {
		DateTime epoch = new DateTime(1970,1,1);
		TimeSpan timeDiff = new DateTime(year, month, day) - epoch;
		// Math.Floor keeps the alignment for dates before the epoch as well. Example: dayCount 3
		// and a date 4 days after the epoch give floor(4 / 3) * 3 = 3, so the aligned date is 3
		// days after the epoch.
		double totalDays = Math.Floor(timeDiff.TotalDays/dayCount) * dayCount;
		return epoch.AddDays(totalDays);
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			return startDateTime.AddDays(dayCount);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		return startTime.AddDays(dayCount);
	}
}
