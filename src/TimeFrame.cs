/*
 * Holds a start and an end time and checks whether a moment falls in the half-open interval from
 * start up to end; it also gives the time left and the total length.
 */
using System;
using UnityEngine;

public class TimeFrame
{
	public DateTime startDateTime;
	public DateTime endDateTime;
	
	public TimeFrame (DateTime startDateTime, DateTime endDateTime)
	{
		this.startDateTime = startDateTime;
		this.endDateTime = endDateTime;
	}

	public float GetSecondsLeft(DateTime now) {
		// Returns zero once the end is reached, so the result is never negative.
		if (endDateTime > now) {
			return Convert.ToSingle((endDateTime - now).TotalSeconds);
		}
		return 0f;
	}

	public float GetDurationMinutes() {
		return Convert.ToSingle((endDateTime - startDateTime).TotalMinutes);
	}

	public bool IsWithinTimeFrame(DateTime dateTime) {
		return dateTime >= startDateTime && dateTime < endDateTime;
	}
}
