/*
 * Animates a section's object once the player comes within the description's distance of it.
 */
using UnityEngine;

namespace TrackSections {
	public class AnimateOnPlayerApproachSection : AnimatedSection
	{
		public AnimateOnPlayerApproachSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription, gameObjectNames)
		{

		}

		public AnimateOnPlayerApproachSectionDescription animateOnPlayerApproachSectionDescription {
			get {return (AnimateOnPlayerApproachSectionDescription) trackSectionDescription;}
		}

		public override Requirements.Requirement GetRequirementToAnimate ()
		{
			// Reads animateGameObject, which AnimatedSection resolves once and caches, so the
			// requirement and the animation player share one object.
			return new Requirements.DistanceToPlayerRequirement(
				animateOnPlayerApproachSectionDescription.distanceToPlayer,
				animateGameObject.transform);
		}
	}
}
