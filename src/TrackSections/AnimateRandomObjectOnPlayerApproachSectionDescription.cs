/*
 * Uses the same settings as the approach description but creates a section that animates a
 * randomly picked child object.
 */
using UnityEngine;
using TrackSections;

namespace TrackSections {
	public class AnimateRandomObjectOnPlayerApproachSectionDescription : AnimateOnPlayerApproachSectionDescription
	{
		public AnimateRandomObjectOnPlayerApproachSectionDescription ()
		{
		}

		public override TrackSection CreateTrackSection ()
		{
			return new AnimateRandomObjectOnPlayerApproachSection (this, names);
		}
	}
}
