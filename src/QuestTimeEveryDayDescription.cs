/*
 * Daily window from hour:minute to endHour:endMinute (all default 0), which may cross midnight.
 * GetStartDateTime finds the window covering now or else the next one, and the other methods build
 * on it.
 */
using System;
using System.Xml.Linq;

public class QuestTimeEveryDayDescription : QuestTimeDescription {
	public int hour;
	public int minute;
	public int endHour;
	public int endMinute;

	public override void InitializeFromXml (XElement element){
		base.InitializeFromXml(element);
		hour = ParseIntXmlAttribute(element, "hour", 0);
		minute = ParseIntXmlAttribute(element, "minute", 0);
		endHour = ParseIntXmlAttribute(element, "endHour", 0);
		endMinute = ParseIntXmlAttribute(element, "endMinute", 0);
	}

	/// <summary>
	/// Moves today's start back a day if it is still ahead, then keeps it only while now is inside.
	/// For 22:00 to 02:00 at 01:00 this gives yesterday 22:00; at 03:00 it gives today 22:00.
	/// </summary>
	public override DateTime GetStartDateTime(DateTime nowDateTime){
		DateTime startTime = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, hour, minute, 0);

		if(startTime > nowDateTime){
			startTime = startTime.AddDays(-1);
		}
		DateTime endTime = GetEndDateTimeFromStartTime(startTime);
		if(nowDateTime >= startTime && nowDateTime < endTime){
			return startTime;
		}
		else{
			return startTime.AddDays(1);
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime){
		DateTime startTime = GetStartDateTime(nowDateTime);
		// A start before now means a window is running, so the next start is a day later. A start
		// equal to now is returned unchanged.
		if(startTime < nowDateTime){
			return startTime.AddDays(1);
		}
		else{
			return startTime;
		}
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime){
		int totalMinutes = 0;
		// An end at or before the start on the clock wraps to the next day. 22:30 to 01:15 gives
		// (1 + 24 - 22) * 60 - 15 = 165 minutes, and equal times give 1440.
		if(endHour < hour || (hour == endHour && endMinute <= minute)){
			totalMinutes = (endHour + 24 - hour) * 60;
		}
		else{
			totalMinutes = (endHour - hour) * 60;
		}
		totalMinutes += (endMinute - minute);
		return startTime.AddMinutes(totalMinutes);
	}
}
