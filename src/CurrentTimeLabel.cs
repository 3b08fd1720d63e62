/*
 * Shows DateTimeManager's current time in the attached UILabel, rewriting the text only when the
 * whole second changes.
 */
using UnityEngine;
using System;

public class CurrentTimeLabel : MonoBehaviour
{
	private const long DATE_TIME_TICKS_PER_SECOND = 10000000L;
	
	public UILabel label;
	
	private DateTime prevDateTime;
	
	void Awake()
	{
		label = GetComponent<UILabel>();
	}
	
	void Update()
	{
		DateTime newTime = DateTimeManager.instance.Now;
		// Ticks are 100-nanosecond units, so dividing by ten million compares whole seconds. Two
		// readings in the same second skip the update, and the default prevDateTime forces an
		// update on the first frame.
		if(prevDateTime.Ticks / DATE_TIME_TICKS_PER_SECOND != newTime.Ticks / DATE_TIME_TICKS_PER_SECOND)
		{
			prevDateTime = newTime;
			label.text = newTime.ToString();
		}
	}
}
