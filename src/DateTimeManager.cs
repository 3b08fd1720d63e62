/*
 * Scene singleton that supplies the current time shifted by an adjustable number of seconds.
 * Repeated reads of Now return one cached instant until the next Update or the next change to the
 * offset. WaitUntilDateTime polls that shifted clock once per frame.
 */
using UnityEngine;
using System;
using System.Collections;
using Utils;

public class DateTimeManager : SingletonBehaviour
{
	private float _timeOffset = 0;

	private DateTime _now;
	/// <summary>
	/// Starts as true so the first read of Now computes a value instead of returning the default
	/// DateTime.
	/// </summary>
	private bool invalidated = true;

	#region SHORTHAND
    public static DateTimeManager instance { get { return SingletonBehaviour.GetInstance<DateTimeManager>(); } }
	#endregion


	#region MONO BEHAVIOR
    private void Awake()
    {
        RegisterInstance();
    }

	private void Start()
	{
		invalidated = true;
	}
	private void Update()
	{
		invalidated = true;
	}
	#endregion

	#region PROPERTIES
	public float timeOffset
	{
		get
		{
			return this._timeOffset;
		}
		set
		{
			this._timeOffset = value;
			invalidated = true;
		}
	}

	public DateTime Now
	{
		get
		{
			// Example: with timeOffset 3600, the first read after an Update gives the clock plus
			// one hour, and later reads return that same value until the cache is invalidated
			// again.
			if(invalidated)
			{
				invalidated = false;
				this._now = this.GetOffsetDateTimeNow();
			}
			return _now;
		}
	}
	#endregion

	#region METHODS
	private DateTime GetOffsetDateTimeNow()
	{
		if(this.timeOffset != 0)
		{
			return DateTime.Now.AddSeconds(this.timeOffset);
		}
		return DateTime.Now;
	}

	public IEnumerator WaitUntilDateTime(DateTime dateTime)
	{
		// Yields one frame at a time until the shifted clock reaches the target; a target already
		// in the past ends the coroutine at once.
		while(dateTime > this.Now){yield return null;}
	}
	#endregion


    void OnDestroy()
    {
        RemoveInstance();
    }
}
