/*
 * Reads the animation name and the optional child object to animate from child elements, and
 * creates an AnimatedSection.
 */
using UnityEngine;
using System.Xml.Linq;

namespace TrackSections {
	public class AnimatedSectionDescription : GameObjectSectionDescription
	{
		public string animationName;
		public string animateObjectName;
		/// <summary>
		/// This field is not read from XML, so it stays WrapMode.Once.
		/// </summary>
		public WrapMode wrapMode = WrapMode.Once;

		public AnimatedSectionDescription ()
		{
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			animationName = ParseStringFromChildXmlElement(element, "animationName", null);
			// A missing element leaves null, which makes AnimatedSection animate the section's
			// first game object.
			animateObjectName = ParseStringFromChildXmlElement(element, "animateObjectName", null);
		}

		public override TrackSection CreateTrackSection ()
		{
			return new AnimatedSection(this, names);
		}
	}
}
