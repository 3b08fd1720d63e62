/*
 * Quest time with no window: the start is DateTime.MinValue, the end is DateTime.MaxValue and
 * there is no upcoming start, so it is never upcoming.
 */
using System;

public class QuestTimeAnyTimeDescription : QuestTimeDescription {

	public override DateTime GetStartDateTime(DateTime nowDateTime){
		return DateTime.MinValue;
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime){
		return null;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime){
		return DateTime.MaxValue;
	}

}
