/*
 * Runs a yearly window from month/day hour:minute to endMonth/endDay endHour:endMinute. When the
 * end does not come later in the calendar, the window wraps into the next year. GetStartDateTime
 * takes this year's start, or last year's if this one is still ahead, and returns it while now
 * lies before its end; otherwise it returns next year's start. GetUpcomingStartDateTime moves a
 * start that is already running on by one year.
 */
using UnityEngine;
using System;
using System.Xml.Linq;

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
		DateTime startDateTime = GetStartInYear(nowDateTime);
		if (startDateTime > nowDateTime) {
			startDateTime = GetStartInYear(startDateTime.AddYears(-1));
		}

		DateTime endDateTime = GetEndDateTimeFromStartTime(startDateTime);
		// If now is past this window's end, the next year's start is returned instead, and that
		// start lies after now.
		if (nowDateTime >= startDateTime && nowDateTime < endDateTime) {
			return startDateTime;
		}
		else {
			return GetStartInYear(startDateTime.AddYears(1));
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			return GetStartInYear(startDateTime.AddYears(1));
		}
		return startDateTime;
	}

	/// <summary>
	/// The start in the year of the given date; February 29 falls on February 28 in a non-leap year.
	/// </summary>
	DateTime GetStartInYear(DateTime yearDateTime) {
		return new DateTime(yearDateTime.Year, month, Math.Min(day, DateTime.DaysInMonth(yearDateTime.Year, month)), hour, minute, 0);
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		// Example: December 20 to January 5 wraps, so the start moves a year on, then back 11
		// months to January 20 of the year after the start, then to day 5.
		if (IsEndTimeInNextYear()) {
			startTime = startTime.AddYears(1);
		}
		// The month difference is applied first, then the end is put on endDay of that month (its
		// last day if it lacks endDay), then the hour and minute differences are added.
		DateTime endMonthTime = startTime.AddMonths(endMonth - month);
		return endMonthTime.AddDays(Math.Min(endDay, DateTime.DaysInMonth(endMonthTime.Year, endMonthTime.Month)) - endMonthTime.Day).AddMinutes((endHour - hour)*60 + (endMinute - minute));
	}
	
	bool IsEndTimeInNextYear() {
		// Compares month, then day, then hour and minute. An end equal to the start counts as next
		// year, so the window lasts a full year.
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
