/*
 * Debug payload exposing a float that a value menu row reads and writes.
 */
using UnityEngine;

public abstract class DebugValueDescription : DebugDescription
{	
	public abstract void SetValue(float value);	
	public abstract float GetValue();
}
