/*
 * Promotion record parsed from XML. Its start and end dates come from attributes, the item id,
 * texts, image and button links come from child elements, and platform groups come from platform
 * children. IsValidDate and IsCurrentPlatformValid tell callers whether the promotion applies at a
 * given time and on this platform.
 */
using System;
using System.Xml.Linq;

public class PromotionDescription : Description
{
	public DateTime startDate;

	public DateTime endDate;

	public int itemId;

	public string title;

	public string text;

	public string imageUrl;

	public string buttonText;

	public string buttonUrl;

	public RuntimePlatformGroup[] platformGroups;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		startDate = Description.ParseDateXmlAttribute(element, "startDate", default(DateTime));
		endDate = Description.ParseDateXmlAttribute(element, "endDate", default(DateTime));
		itemId = Description.ParseIntFromChildXmlElement(element, "itemId", 0);
		title = Description.ParseStringFromChildXmlElement(element, "title", null);
		text = Description.ParseStringFromChildXmlElement(element, "text", null);
		imageUrl = Description.ParseStringFromChildXmlElement(element, "imageUrl", null);
		buttonText = Description.ParseStringFromChildXmlElement(element, "buttonText", null);
		buttonUrl = Description.ParseStringFromChildXmlElement(element, "buttonUrl", null);
		platformGroups = Description.ParseRuntimePlatformGroupsFromChildXmlElement(element, "platform");
	}

	public bool IsValidDate(DateTime dateTime)
	{
		// Converts to UTC before comparing, so the window includes the start and excludes the end.
		// A missing endDate stays default(DateTime), and then every time fails the check.
		DateTime dateTime2 = dateTime.ToUniversalTime();
		return dateTime2 >= startDate && dateTime2 < endDate;
	}

	public bool IsCurrentPlatformValid()
	{
		return RuntimePlatformUtils.MatchCurrentPlatformGroups(platformGroups);
	}
}
