/*
 * Adds a list of animation names to the approach settings and creates the section that picks one
 * of them at random.
 */
using UnityEngine;
using System.Xml.Linq;

namespace TrackSections {
	public class RandomAnimateOnPlayerApproachSectionDescription: AnimateOnPlayerApproachSectionDescription
	{
		public string[] animationNames;

		public RandomAnimateOnPlayerApproachSectionDescription ()
		{
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			// Every animationName child is read into this list, while the base description also
			// reads that element name into its single animationName.
			animationNames = ParseStringsFromChildXmlElement(element, "animationName");
		}

		public override TrackSection CreateTrackSection ()
		{
			return new RandomAnimateOnPlayerApproachSection (this, names);
		}
	}
}
