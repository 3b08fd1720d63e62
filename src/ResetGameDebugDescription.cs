/*
 * Debug action that deletes the saved game through MainController when triggered.
 */
using UnityEngine;
using System.Xml.Linq;

public class ResetGameDebugDescription : DebugActionDescription
{
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
	}

	public override void Start ()
	{
		MainController.instance.DeleteSave();
	}
}
