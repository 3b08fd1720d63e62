/*
 * Reads the child object name of the groups and the minimum and maximum number to keep, then
 * creates a RandomGroupSection.
 */
using System.Xml.Linq;
using UnityEngine;

namespace TrackSections {
	public class RandomGroupSectionDescription : GameObjectSectionDescription
	{
		public string groupName;
		public int minGroupsToShow;
		public int maxGroupsToShow;
		
		public RandomGroupSectionDescription ()
		{
		}
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			groupName = ParseStringFromChildXmlElement(element,	"groupName",	null);
			minGroupsToShow = ParseIntXmlAttribute(element,	"minGroupsToShow",	0);
			// Both bounds default to 0, which with the +1 in RandomGroupSection gives the range 0
			// to 1.
			maxGroupsToShow = ParseIntXmlAttribute(element,	"maxGroupsToShow",	0);
		}
		
		public override TrackSection CreateTrackSection () {
			return new RandomGroupSection(this, names);
		}
	}
}
