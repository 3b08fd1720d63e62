/*
 * Base for debug entries that run a one-shot action when their menu row is clicked.
 */
using UnityEngine;

public abstract class DebugActionDescription : DebugDescription
{	
	public abstract void Start();
}
