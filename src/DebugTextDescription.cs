/*
 * Debug payload exposing a string that a text menu row reads and writes.
 */
using UnityEngine;

public abstract class DebugTextDescription : DebugDescription
{	
	public abstract void SetText(string text);	
	public abstract string GetText();
}
