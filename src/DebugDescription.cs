/*
 * Empty abstract base that marks a Description as a debug entry's payload.
 */
using UnityEngine;

public abstract class DebugDescription : Description
{
	
}
