/*
 * Describes one fixed window read from the startDateTime and endDateTime attributes. A missing
 * start means DateTime.MinValue and a missing end means DateTime.MaxValue. The start and end
 * ignore the times passed in, and an upcoming start exists only while the start is still ahead.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Linq;

public class QuestTimeSpecificTimeDescription : QuestTimeDescription
{
	public DateTime startDateTime;
	public DateTime endDateTime;

	public QuestTimeSpecificTimeDescription() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		string sStartDateTime = ParseStringXmlAttribute(element,	"startDateTime",	null);
		string sEndDateTime = ParseStringXmlAttribute(element,	"endDateTime",	null);

		if (sStartDateTime == null) {
			startDateTime = DateTime.MinValue;
		}
		else {
			// The Unspecified mode leaves the parsed value without any time-zone conversion.
			startDateTime = XmlConvert.ToDateTime(sStartDateTime, XmlDateTimeSerializationMode.Unspecified);
		}

		if (sEndDateTime == null) {
			endDateTime = DateTime.MaxValue;
		} else {
			endDateTime = XmlConvert.ToDateTime(sEndDateTime, XmlDateTimeSerializationMode.Unspecified);
		}
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		return endDateTime;
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		if (startDateTime > nowDateTime) {
			return startDateTime;
		}
		return null;
	}
}
