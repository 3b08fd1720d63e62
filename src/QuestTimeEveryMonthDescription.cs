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
		// new DateTime throws if day does not exist in the current month, for example day 31 in a
		// 30-day month.
		DateTime startDateTime = new DateTime(nowDateTime.Year, nowDateTime.Month, day, hour, minute, 0);
		if (startDateTime > nowDateTime) {
			startDateTime = startDateTime.AddMonths(-1);
		}

		// This window check uses durationMinutes, not GetEndDateTimeFromStartTime, so the
		// configured end fields do not affect which start is returned here.
		DateTime endDateTime = startDateTime.AddMinutes(durationMinutes);
		if (nowDateTime >= startDateTime && nowDateTime < endDateTime) {
			return startDateTime;
		}
		else {
			return startDateTime.AddMonths(1);
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			return startDateTime.AddMonths(1);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		// When the end falls at or before the start in month order, it belongs to the following
		// month.
		if (IsEndTimeInNextMonth()) {
			startTime = startTime.AddMonths(1);
		}
		// Example: day 28 at 22:00 to endDay 2 at 06:00. The start is moved one month on, then -26
		// days and -16 hours are added, so the end lands on day 2 of that month at 06:00.
		return startTime.AddMinutes((endDay - day)*24*60 + (endHour - hour)*60 + (endMinute - minute));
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
