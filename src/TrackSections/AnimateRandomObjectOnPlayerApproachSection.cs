/*
 * Animates one randomly chosen child named animateObjectName, rather than a single fixed child,
 * when the player approaches.
 */
using UnityEngine;
using Utils;

namespace TrackSections {
	public class AnimateRandomObjectOnPlayerApproachSection : AnimateOnPlayerApproachSection
	{
		public AnimateRandomObjectOnPlayerApproachSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription, gameObjectNames)
		{
		}

		protected override GameObject GetGameObjectToAnimate ()
		{
			// AnimatedSection caches the result, so each section makes one pick.
			GameObject[] gameObjects = GameObjectUtils.FindChildrenWithName(gameObject, animatedSectionDescription.animateObjectName);
			return RandomUtils.PickRandomFromArray<GameObject>(gameObjects);
		}
	}
}
