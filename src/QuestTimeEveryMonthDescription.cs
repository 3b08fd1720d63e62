using UnityEngine;
using System;
using System.Xml.Linq;

/// <summary>
/// Monthly window from a start day/hour/minute to an end day/hour/minute, possibly in the next
/// month.
/// </summary>
public class QuestTimeEveryMonthDescription : QuestTimeDescription
{
	public int day;
	public int hour;
	public int minute;
	public int endDay;
	public int endHour;
	public int endMinute;

	public QuestTimeEveryMonthDescription() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		day = ParseIntXmlAttribute(element,	"day",	1);
		hour = ParseIntXmlAttribute(element,	"hour",	0);
		minute = ParseIntXmlAttribute(element,	"minute",	0);
		endDay = ParseIntXmlAttribute(element,	"endDay",	1);
		endHour = ParseIntXmlAttribute(element,	"endHour",	0);
		endMinute = ParseIntXmlAttribute(element,	"endMinute",	0);
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartInMonth(nowDateTime);
		if (startDateTime > nowDateTime) {
			startDateTime = GetStartInMonth(startDateTime.AddMonths(-1));
		}

		DateTime endDateTime = GetEndDateTimeFromStartTime(startDateTime);
		if (nowDateTime >= startDateTime && nowDateTime < endDateTime) {
			return startDateTime;
		}
		else {
			return GetStartInMonth(startDateTime.AddMonths(1));
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			return GetStartInMonth(startDateTime.AddMonths(1));
		}
		return startDateTime;
	}

	/// <summary>
	/// The start in the month of the given date; a day the month lacks (29 to 31) falls on its last day.
	/// </summary>
	DateTime GetStartInMonth(DateTime monthDateTime) {
		return new DateTime(monthDateTime.Year, monthDateTime.Month, Math.Min(day, DateTime.DaysInMonth(monthDateTime.Year, monthDateTime.Month)), hour, minute, 0);
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		// When the end falls at or before the start in month order, it belongs to the following
		// month.
		if (IsEndTimeInNextMonth()) {
			startTime = startTime.AddMonths(1);
		}
		// Example: day 28 at 22:00 to endDay 2 at 06:00. The start is moved one month on, then put on
		// day 2 (the month's last day if it lacks endDay) and -16 hours are added, so the end lands
		// on day 2 of that month at 06:00.
		return startTime.AddDays(Math.Min(endDay, DateTime.DaysInMonth(startTime.Year, startTime.Month)) - startTime.Day).AddMinutes((endHour - hour)*60 + (endMinute - minute));
	}

	/// <summary>
	/// An end exactly equal to the start counts as next month, which gives a full-month window.
	/// </summary>
	bool IsEndTimeInNextMonth() {
		if (endDay < day) {
			return true;
		}

		if (endDay == day) {
			if (endHour < hour) {
				return true;
			}

			if (endHour == hour && endMinute <= minute) {
				return true;
			}
		}

		return false;
	}
}
