/*
 * Maps XML element names to quest time description types and creates an instance by name. The
 * static constructor fills the table before its first use. Each type is built through its
 * parameterless constructor, and an unmapped name gives null.
 */
using System;
using System.Collections.Generic;


public class QuestTimeXmlToTypeMappings
{
	public static Dictionary<string, Type> mappings;
	static QuestTimeXmlToTypeMappings() {
		mappings = new Dictionary<string, Type>();

		mappings.Add("anyTime",	typeof(QuestTimeAnyTimeDescription));
		mappings.Add("specificTime",	typeof(QuestTimeSpecificTimeDescription));
		mappings.Add("everyYear",	typeof(QuestTimeEveryYearDescription));
		mappings.Add("everyMonth",	typeof(QuestTimeEveryMonthDescription));
		mappings.Add("everyWeek",	typeof(QuestTimeEveryWeekDescription));
		mappings.Add("everyDay",	typeof(QuestTimeEveryDayDescription));
		mappings.Add("everyHour",	typeof(QuestTimeEveryHourDescription));
		mappings.Add("everyNthDay",	typeof(QuestTimeEveryNthDayDescription));
	}

	public static QuestTimeDescription CreateDescriptionFromXmlName(string xmlName) {
		// The dictionary uses the default string comparer, so the lookup is case-sensitive.
		if (mappings.ContainsKey(xmlName)) {
			return Activator.CreateInstance(mappings[xmlName]) as QuestTimeDescription;
		}
		return null;
	}
}
