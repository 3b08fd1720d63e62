/*
 * Base for quest timing. Subclasses say when the current or next window starts and when it ends,
 * and this class builds end times, time frames and active or upcoming checks from those answers.
 * Expiry is separate: durationMinutes from XML, counted from a given quest start.
 */
using System;
using System.Xml.Linq;

public abstract class QuestTimeDescription : Description {
	public int durationMinutes;

	public abstract DateTime GetStartDateTime(DateTime nowDateTime);
	public abstract DateTime? GetUpcomingStartDateTime(DateTime nowDateTime);
	public abstract DateTime GetEndDateTimeFromStartTime(DateTime startDateTime);

	public override void InitializeFromXml (XElement element){
		base.InitializeFromXml(element);
		durationMinutes = ParseDurationMinutesFromXmlAttributes(element);
	}

	public DateTime GetEndDateTime(DateTime nowDateTime){
		return GetEndDateTimeFromStartTime(GetStartDateTime(nowDateTime));
	}

	public TimeFrame GetTimeFrame(DateTime nowDateTime){
		DateTime startTime = GetStartDateTime(nowDateTime);
		return new TimeFrame(startTime, GetEndDateTimeFromStartTime(startTime));
	}

	public bool IsActive(DateTime dateTime){
		TimeFrame timeFrame = GetTimeFrame(dateTime);
		return timeFrame.IsWithinTimeFrame(dateTime);
	}

	/// <summary>
	/// True only when the subclass returned a start later than the given moment, meaning no window
	/// covers it yet.
	/// </summary>
	public bool IsUpcoming(DateTime dateTime){
		return dateTime < GetStartDateTime(dateTime);
	}

	/// <summary>
	/// A duration of 0 or less never expires. Otherwise expiry is inclusive: a start of 10:00 with
	/// 90 minutes has expired at exactly 11:30.
	/// </summary>
	public bool HasExpired(DateTime questStartTime, DateTime nowTime) {
		if (!CanExpire()) {
			return false;
		} else {
			return nowTime >= GetExpireTime(questStartTime);
		}	
	}

	public DateTime GetExpireTime(DateTime questStartTime) {
		return questStartTime.AddMinutes(durationMinutes);
	}

	public bool CanExpire() {
		return durationMinutes > 0;
	}
}
