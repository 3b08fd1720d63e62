using UnityEngine;
using System;
using System.Xml.Linq;

/// <summary>
/// Yearly window from a month/day/hour/minute to an end month/day/hour/minute, possibly in the next
/// year.
/// </summary>
public class QuestTimeEveryYearDescription : QuestTimeDescription
{
	public int month;
	public int endMonth;
	public int day;
	public int endDay;
	public int hour;
	public int endHour;
	public int minute;
	public int endMinute;

	public QuestTimeEveryYearDescription() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		month = ParseIntXmlAttribute(element,	"month",	1);
		day = ParseIntXmlAttribute(element,	"day",	1);
		hour = ParseIntXmlAttribute(element,	"hour",	0);
		minute = ParseIntXmlAttribute(element,	"minute",	0);
		endMonth = ParseIntXmlAttribute(element,	"endMonth",	1);
		endDay = ParseIntXmlAttribute(element,	"endDay",	1);
		endHour = ParseIntXmlAttribute(element,	"endHour",	0);
		endMinute = ParseIntXmlAttribute(element,	"endMinute",	0);
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		// Throws for a date the current year lacks, such as February 29 in a non-leap year.
		DateTime startDateTime = new DateTime(nowDateTime.Year, month, day, hour, minute, 0);
		if (startDateTime > nowDateTime) {
			startDateTime = startDateTime.AddYears(-1);
		}

		// The end is computed from the candidate start; an end that wraps to next year is handled
		// in GetEndDateTimeFromStartTime.
		DateTime endDateTime = GetEndDateTimeFromStartTime(startDateTime);
		if (nowDateTime >= startDateTime && nowDateTime < endDateTime) {
			return startDateTime;
		}
		else {
			return startDateTime.AddYears(1);
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			return startDateTime.AddYears(1);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		if (IsEndTimeInNextYear()) {
			startTime = startTime.AddYears(1);
		}
		// The month difference is applied first, then the day, hour and minute differences in
		// minutes, so a negative day offset counts back from the same day number in the end month.
		return startTime.AddMonths(endMonth - month).AddMinutes((endDay - day)*24*60 + (endHour - hour)*60 + (endMinute - minute));
	}
	
	/// <summary>
	/// Lexicographic compare of month, day, hour, minute. An end equal to the start means a full
	/// year.
	/// </summary>
	bool IsEndTimeInNextYear() {
		if (endMonth < month) {
			return true;
		}

		if (endMonth == month) {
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
		}

		return false;
	}
}
