/*
 * Debug action that switches the current localization language to "test" when triggered.
 */
using UnityEngine;
using System.Xml.Linq;
using Utils;

public class LocalizeTestDebugDescription : DebugActionDescription
{
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
	}

	public override void Start ()
	{
		LocalizationUtils.SetCurrentLanguage ("test");
	}
}
