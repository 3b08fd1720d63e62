/*
 * Base class for data read from description XML, plus helpers that turn attributes and child
 * elements into typed values, falling back to a caller-supplied default when the attribute or
 * child is absent. Subclasses override InitializeFromXml, call the base to fill id, name and tags,
 * then use these helpers for their own fields. Polymorphic children such as requirements and value
 * modifiers are built by looking up the element name in XmlToTypeMappings and then initializing
 * the created instance from that same element.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using System.Linq;

using Utils;

/*  Base class for descriptions.  */
public class Description {
	/*  Unique integer identifier.  */
	public int id;
	
	/*  The display name, read from the name XML attribute.  */
    public virtual string name { get; protected set; }
	
	/*  Tags.  Use HasTag to find tags.  */
	public string[] tags;
	
	/*  Initializes this Description from a description XML element.  */
	public virtual void InitializeFromXml(XElement element) {
		// A missing or non-integer id attribute yields 0.
		id = ParseIntXmlAttribute(element, "id");
		name = ParseStringXmlAttribute(element, "name");
		// Every direct child named tag contributes its text; with none, tags becomes an empty
		// array rather than null.
		tags = ParseStringsFromChildXmlElement(element, "tag");
	}
	
	/*  Returns true if this Description has the given tag.  */
	public bool HasTag(string tag) {
		// The null check covers instances whose InitializeFromXml has not run yet, since
		// initialization always leaves an array.
		return tags != null && ArrayUtils.Contains(tags, tag);
	}
	
	/// <summary>
	/// Missing and unparsable text both return defaultInt, so id="abc" gives 0.
	/// </summary>
	public static int ParseIntXmlAttribute(XElement element, string attributeName, int defaultInt = 0) {
		string value = (string) element.Attribute(attributeName);
        int parsed;
		if (value != null && int.TryParse(value, out parsed)) {
			return parsed;
		}
		return defaultInt;
	}
	
	/// <summary>
	/// Unlike the int and bool variants, present but malformed text throws instead of returning the
	/// default; the invariant culture makes "1.5" parse the same on every device locale.
	/// </summary>
	public static float ParseFloatXmlAttribute(XElement element, string attributeName, float defaultFloat = 0) {
		string value = (string) element.Attribute(attributeName);
		if (value != null) {
			return float.Parse(value, CultureInfo.InvariantCulture);
		}
		return defaultFloat;
	}
	
	public static string ParseStringXmlAttribute(XElement element, string attributeName, string defaultString = null) {
		string result = (string) element.Attribute(attributeName);
		if (result != null) {
			return result;
		}
		return defaultString;
	}
	
	/// <summary>
	/// bool.TryParse accepts true or false in any letter case; anything else, such as "1", falls
	/// back to defaultBool.
	/// </summary>
	public static bool ParseBoolXmlAttribute(XElement element, string attributeName, bool defaultBool = false) {
		string value = (string) element.Attribute(attributeName);
        bool parsed;
		if (value != null && bool.TryParse(value, out parsed)) {
			return parsed;
		}
		return defaultBool;
	}
	
	/// <summary>
	/// Only the first child with this name is read, and its text goes through int.Parse, so
	/// malformed text throws rather than returning the default.
	/// </summary>
	public static int ParseIntFromChildXmlElement(XElement element, string childElementName, int defaultInt = 0) {
		XElement childElement = element.Element(childElementName);
		if (childElement != null) {
			return int.Parse(childElement.Value);
		}
		return defaultInt;
	}
	
	public static float ParseFloatFromChildXmlElement(XElement element, string childElementName, float defaultFloat = 0) {
		XElement childElement = element.Element(childElementName);
		if (childElement != null) {
			return float.Parse(childElement.Value, CultureInfo.InvariantCulture);
		}
		return defaultFloat;
	}
	
	public static string ParseStringFromChildXmlElement(XElement element, string childElementName, string defaultString = null) {
		XElement childElement = element.Element(childElementName);
		if (childElement != null) {
			return childElement.Value;
		}
		return defaultString;
	}
	
	/// <summary>
	/// Collects the text of every direct child with this name in document order; the result is
	/// never null.
	/// </summary>
	public static string[] ParseStringsFromChildXmlElement(XElement element, string childElementName) {
        List<string> stringList = new List<string>();
		foreach (XElement childElement in element.Elements(childElementName)) {
			stringList.Add(childElement.Value);
		}
		return stringList.ToArray();
	}
	
	/// <summary>
	/// Each child's text is mapped by RuntimePlatformUtils.ParseRuntimePlatformGroup, keeping the
	/// same order and length as the children.
	/// </summary>
	public static RuntimePlatformGroup[] ParseRuntimePlatformGroupsFromChildXmlElement(XElement element, string childElementName) {
		string[] runtimePlatformGroupNames = ParseStringsFromChildXmlElement(element, childElementName);
		RuntimePlatformGroup[] runtimePlatformGroups = new RuntimePlatformGroup[runtimePlatformGroupNames.Length];
		for (int i = 0; i < runtimePlatformGroupNames.Length; ++i) {
			runtimePlatformGroups[i] = RuntimePlatformUtils.ParseRuntimePlatformGroup(runtimePlatformGroupNames[i]);
		}
		return runtimePlatformGroups;
	}
	
	/// <summary>
	/// Reads the attribute as an XML Schema dateTime; any conversion failure is swallowed and
	/// defaultDate is returned.
	/// </summary>
	public static DateTime ParseDateXmlAttribute(XElement element, string attributeName, DateTime defaultDate = new DateTime()) {
		string value = (string) element.Attribute(attributeName);
		
		if (value != null) {
			try {
				return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Unspecified);
			} catch {
			}
		}
		return defaultDate;
	}
	
	/// <summary>
	/// Drops the T separator and a trailing Z so an ISO-style timestamp becomes date, space, time
	/// before parsing with strFormat as the short date pattern; any failure returns defaultDate.
	/// </summary>
	public DateTime ParseDateXmlAttribute(XElement element, string attributeName, string strFormat, DateTime defaultDate = new DateTime()) {
		string value = (string) element.Attribute(attributeName);
		
		if (value != null) {
			try {
				var formatInfo = new DateTimeFormatInfo();
				formatInfo.ShortDatePattern = strFormat;
				return Convert.ToDateTime(value.Replace("T", " ").Replace("Z", string.Empty), formatInfo);
			} catch {
			}
		}
		return defaultDate;
	}
	
	public static bool ParseBoolFromChildXmlElement(XElement element, string childElementName, bool defaultBool = false) {
		XElement childElement = element.Element(childElementName);
		if (childElement != null) {
			return bool.Parse(childElement.Value);
		}
		return defaultBool;
	}
	
	/// <summary>
	/// Returns null when the child is absent, otherwise a new RequirementGroup initialized from
	/// that child.
	/// </summary>
	public static Requirements.RequirementGroup ParseRequirementGroupFromChildXmlElement(XElement element, string childElementName) {
		XElement childElement = element.Element(childElementName);
		if (childElement != null) {
			Requirements.RequirementGroup requirementGroup = new Requirements.RequirementGroup();
			requirementGroup.InitializeFromXml(childElement);
			return requirementGroup;
		}
		return null;
	}
	
	/// <summary>
	/// The element's own name selects the Requirement subtype; an unknown name or a type that is
	/// not a Requirement yields null.
	/// </summary>
	public static Requirements.Requirement ParseRequirementXmlElement(XElement element) {
        string name = element.Name.ToString();
		Requirements.Requirement requirement = XmlToTypeMappings.CreateInstanceFromXmlName(name) as Requirements.Requirement;
		
		if (requirement != null) {
			requirement.InitializeFromXml(element);
		}
		return requirement;
	}
	
	/// <summary>
	/// Each child of the named container becomes a modifier when its element name maps to a
	/// ValueModifier, and other children are skipped. Null is returned both when the container is
	/// missing and when it yields no modifiers, so callers never receive an empty array.
	/// </summary>
	public static Modifiers.ValueModifier[] ParseValueModifiersFromChildXmlElement(XElement element, string childElementName) {
		XElement childElement = element.Element(childElementName);
		if (childElement != null) {
            List<Modifiers.ValueModifier> valueModifierList = new List<Modifiers.ValueModifier>();
			foreach (XElement modifierElement in childElement.Elements()) {
				if (modifierElement != null) {
					Modifiers.ValueModifier valueModifier = XmlToTypeMappings.CreateInstanceFromXmlName(modifierElement.Name.ToString()) as Modifiers.ValueModifier;
					if (valueModifier != null) {
						valueModifier.InitializeFromXml(modifierElement);
						valueModifierList.Add(valueModifier);
					}
				}
			}
			if (valueModifierList.Count > 0) {
				return valueModifierList.ToArray();
			}
		}
		return null;
	}
	
	/// <summary>
	/// A duration attribute in XML Schema duration form takes priority, so PT1H30M gives 90.
	/// Otherwise the separate attributes are summed: durationWeeks=1 and durationDays=2 give 10080
	/// + 2880 = 12960. Fractional totals are rounded by Convert.ToInt32.
	/// </summary>
	public int ParseDurationMinutesFromXmlAttributes(XElement element) {
		TimeSpan timeSpan;
		
		if (TryParseTimeSpanFromXmlAttributes(element, "duration", out timeSpan)) {
            return Convert.ToInt32(timeSpan.TotalMinutes);
		}
		
		int weeks = ParseIntXmlAttribute(element, "durationWeeks");
		int days = ParseIntXmlAttribute(element, "durationDays");
		int hours = ParseIntXmlAttribute(element, "durationHours");
		int minutes = ParseIntXmlAttribute(element, "durationMinutes");
		return weeks * 7 * 24 * 60 + days * 24 * 60 + hours * 60 + minutes;
	}
	
	/// <summary>
	/// Same priority as the minutes version but without weeks: durationHours=1 and
	/// durationSeconds=30 give 3600 + 30 = 3630.
	/// </summary>
	public int ParseDurationSecondsFromXmlAttributes(XElement element) {
		TimeSpan timeSpan;
		
		if (TryParseTimeSpanFromXmlAttributes(element, "duration", out timeSpan)) {
            return Convert.ToInt32(timeSpan.TotalSeconds);
		}
		
		int days = ParseIntXmlAttribute(element, "durationDays");
		int hours = ParseIntXmlAttribute(element, "durationHours");
		int minutes = ParseIntXmlAttribute(element, "durationMinutes");
		int seconds = ParseIntXmlAttribute(element, "durationSeconds");
		return days * 24 * 60 * 60 + hours * 60 * 60 + minutes * 60 + seconds;
	}
	
	/// <summary>
	/// Malformed duration text is swallowed; timeSpan is then zero and false is returned, letting
	/// callers fall back to the separate attributes.
	/// </summary>
	public bool TryParseTimeSpanFromXmlAttributes(XElement element, string attributeName, out TimeSpan timeSpan) {
		string durationText = ParseStringXmlAttribute(element, attributeName);
		if (durationText != null) {
			try {
				timeSpan = XmlConvert.ToTimeSpan(durationText);
				return true;
			} catch {
			}
		}
        timeSpan = new TimeSpan();
		return false;
	}
	
	/// <summary>
	/// Only the very first node is considered, so if it is text or a comment the result is null
	/// even when element children follow.
	/// </summary>
	public XElement GetFirstChildElement(XElement element) {
		return element.FirstNode as XElement;
	}
	
	/*  Returns a new CostGroupDescription equivalent to the given child Xml element, or null if there is no such child element.  */
	public static CostGroupDescription ParseCostGroupFromChildXmlElement(XElement element, string childElementName) {
		XElement childElement = element.Element(childElementName);
		if (childElement != null) {
			CostGroupDescription costGroup = new CostGroupDescription();
			costGroup.InitializeFromXml(childElement);
			return costGroup;
		}
		return null;
	}
	
	/// <summary>
	/// Scans all direct children and keeps those whose name string equals childElementName,
	/// creating one T per match in document order; each is initialized but not registered in
	/// DescriptionDatabase.
	/// </summary>
	public static List<T> ParseDescriptionsFromChildXmlElement<T>(XElement element, string childElementName) where T : Description, new() {
        List<T> descriptions = new List<T>();
		foreach (XElement childElement in element.Elements()) {
			if (childElement != null && childElement.Name.ToString() == childElementName) {
                T description = new T();
				description.InitializeFromXml(childElement);
				descriptions.Add(description);
			}
		}
		return descriptions;
	}
}
