/*
 * Runs a weekly window from weekDay at hour:minute to endWeekDay at endHour:endMinute, with
 * weekdays numbered as in DayOfWeek, where Sunday is 0. GetStartDateTime places the start in the
 * current week and steps back a week if that start is still ahead. It then uses
 * GetEndDateTimeFromStartTime to choose between that window and the next week's. GetWeekInYear
 * counts whole weeks from the first start on or before January 1.
 */
using UnityEngine;
using System;
using System.Xml.Linq;

public class QuestTimeEveryWeekDescription : QuestTimeDescription
{
	public int weekDay;
	public int hour;
	public int minute;
	public int endWeekDay;
	public int endHour;
	public int endMinute;

	public QuestTimeEveryWeekDescription() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		weekDay =  ParseIntXmlAttribute(element,	"weekDay",	0);
		hour = ParseIntXmlAttribute(element,	"hour",	0);
		minute = ParseIntXmlAttribute(element,	"minute",	0);
		endWeekDay =  ParseIntXmlAttribute(element,	"endWeekDay",	0);
		endHour = ParseIntXmlAttribute(element,	"endHour",	0);
		endMinute = ParseIntXmlAttribute(element,	"endMinute",	0);
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, hour, minute, 0);

		// Example: weekDay 1 on a Wednesday (3) gives -2, so the start moves back to Monday.
		int timeDiff = weekDay - (int) startDateTime.DayOfWeek;
		startDateTime = startDateTime.AddDays(timeDiff);

		if (startDateTime > nowDateTime) {
			startDateTime = startDateTime.AddDays(-7);
		}

		DateTime endDateTime = GetEndDateTimeFromStartTime(startDateTime);
		if (nowDateTime >= startDateTime && nowDateTime < endDateTime) {
			return startDateTime;
		}
		else {
			return startDateTime.AddDays(7);
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime =  GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			return startDateTime.AddDays(7);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		int totalMinutes = 0;
		if (IsEndTimeInNextWeek()) {
			// Example: Friday 18:00 to Monday 06:00 wraps, giving (1 + 7 - 5) days = 4320 minutes,
			// plus (6 - 18) * 60 = -720, so 3600 minutes later, Monday 06:00.
			totalMinutes = (endWeekDay + 7 - weekDay) * 24 * 60;
		}
		else {
			totalMinutes = (endWeekDay  - weekDay) * 24 * 60;
		}
		totalMinutes += (endHour - hour)*60 + (endMinute - minute);

		return startTime.AddMinutes(totalMinutes);
	}

	bool IsEndTimeInNextWeek() {
		// An end equal to the start also counts as next week, so the window then lasts a full
		// seven days.
		if (endWeekDay < weekDay) {
			return true;
		}

		if (endWeekDay == weekDay) {
			if (endHour < hour) {
				return true;
			}

			if (endHour == hour && endMinute <= minute) {
				return true;
			}
		}

		return false;
	}

	public int GetWeekInYear(DateTime dateTime) {
		DateTime firstWeekDay = GetFirstWeekDayOfYear(dateTime);
		TimeSpan dateDiff = dateTime - firstWeekDay;
		float days = (float) dateDiff.TotalDays;
		// A date earlier than the year's first start gives a negative value, which floors to -1.
		return Mathf.FloorToInt(days / 7f);
	}

	DateTime GetFirstWeekDayOfYear(DateTime dateTime) {
		DateTime startOfYear = new DateTime(dateTime.Year, 1,1);
		int timeDiff = weekDay - (int) startOfYear.DayOfWeek;
		// Keeps the first start on or before January 1. Example: with January 1 on a Wednesday,
		// weekDay 5 gives 2, then -5, so the start is December 27 of the year before.
		if (timeDiff > 0) timeDiff -= 7;
		return startOfYear.AddDays(timeDiff).AddHours(hour).AddMinutes(minute);
	}
}
