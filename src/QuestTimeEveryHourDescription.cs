/*
 * Runs an hourly window that opens at `minute` past each hour and closes at `endMinute`. When
 * endMinute is not greater than minute, the window runs into the next hour. GetStartDateTime
 * returns the window that contains now, or else the next one. GetUpcomingStartDateTime builds on
 * that result, and both rely on GetEndDateTimeFromStartTime for the window length.
 */
using UnityEngine;
using System;
using System.Xml.Linq;

public class QuestTimeEveryHourDescription : QuestTimeDescription
{
	public int minute;
	public int endMinute;

	public QuestTimeEveryHourDescription() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		minute = ParseIntXmlAttribute(element,	"minute",	0);
		endMinute = ParseIntXmlAttribute(element,	"endMinute",	0);
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, nowDateTime.Hour, minute, 0);
		// If this hour's start is still ahead, the window that may be open is the one that began
		// an hour earlier. Example: minute 15, endMinute 45 and now 10:05 give 09:15, which ended
		// at 09:45, so 10:15 is returned.
		if (startDateTime > nowDateTime) {
			startDateTime = startDateTime.AddHours(-1);
		}

		DateTime endDateTime = GetEndDateTimeFromStartTime(startDateTime);
		if (nowDateTime >= startDateTime && nowDateTime < endDateTime) {
			return startDateTime;
		}
		else {
			return startDateTime.AddHours(1);
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			return startDateTime.AddHours(1);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		if (endMinute <= minute) {
			// Equal minutes give a full hour. Example: minute 50 and endMinute 10 give 10 + 60 -
			// 50 = 20 minutes, and 30 and 30 give 60.
			return startTime.AddMinutes(endMinute + 60 - minute);
		}
		else {
			return startTime.AddMinutes(endMinute - minute);
		}
	}
}
