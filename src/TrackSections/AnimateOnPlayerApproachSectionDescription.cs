/*
 * Reads the trigger distance for the approach animation and creates the matching section from the
 * description's game object names.
 */
using UnityEngine;
using System.Xml.Linq;

namespace TrackSections {
	public class AnimateOnPlayerApproachSectionDescription: AnimatedSectionDescription
	{
		public float distanceToPlayer;

		public AnimateOnPlayerApproachSectionDescription ()
		{
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			// The attribute is named playerDistance; a missing attribute gives 0.
			distanceToPlayer = ParseFloatXmlAttribute(element,	"playerDistance",	0.0f);
		}

		public override TrackSection CreateTrackSection ()
		{
			return new AnimateOnPlayerApproachSection (this, names);
		}
	}
}
