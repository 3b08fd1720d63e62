/*
 * Animates the section on player approach with an animation picked at random from the
 * description's list.
 */
using UnityEngine;
using Utils;

namespace TrackSections {
	public class RandomAnimateOnPlayerApproachSection : AnimateOnPlayerApproachSection
	{
		public RandomAnimateOnPlayerApproachSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription, gameObjectNames)
		{
		}

		public RandomAnimateOnPlayerApproachSectionDescription randomAnimateOnPlayerApproachSectionDescription {
			get {return (RandomAnimateOnPlayerApproachSectionDescription) animateOnPlayerApproachSectionDescription;}
		}

		public override string GetAnimationName ()
		{
			// AnimatedSection.initialize asks for the name once, so each section keeps one pick.
			// The description cast throws if the description is of another type.
			return RandomUtils.PickRandomFromArray<string>(randomAnimateOnPlayerApproachSectionDescription.animationNames);
		}
	}
}
