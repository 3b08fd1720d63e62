/*
 * Reads the falling-icicle settings (the trigger distance, how many icicles fall and which
 * animation they play), then creates a FallingIciclesSection.
 */
using UnityEngine;
using TrackSections;
using System.Xml.Linq;

namespace TrackSections {
	public class FallingIciclesSectionDescription : GameObjectSectionDescription
	{
		public float distanceToPlayer;
		public int iciclesToFall;
		public string animationName;

		public FallingIciclesSectionDescription ()
		{
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			// The attribute is named playerDistance and defaults to 0; iciclesToFall defaults to
			// 1.
			distanceToPlayer = ParseFloatXmlAttribute(element,	"playerDistance",	0.0f);
			iciclesToFall = ParseIntXmlAttribute(element, "iciclesToFall", 1);
			animationName = ParseStringFromChildXmlElement(element, "animationName");
		}

		public override TrackSection CreateTrackSection ()
		{
			return new FallingIciclesSection (this, names);
		}
	}
}
