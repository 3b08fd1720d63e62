/*
 * Debug action that sets DateTimeManager's timeOffset back to 0, undoing any accumulated offset.
 */
using UnityEngine;
using System.Xml.Linq;

public class ResetTimeOffsetDebugDescription : DebugActionDescription
{
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
	}

	public override void Start ()
	{
		DateTimeManager.instance.timeOffset = 0;
	}
}
