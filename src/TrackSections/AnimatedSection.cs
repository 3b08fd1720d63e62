/*
 * Plays an animation on one of the section's game objects once a requirement is met. initialize
 * adds a TrackObjectAnimationPlayer to that object and gives it the animation name and the
 * requirement. Subclasses choose the object, the requirement and the name through the virtual
 * methods, and the first two are cached on first access.
 */
using UnityEngine;

namespace TrackSections {
	public class AnimatedSection : GameObjectSection
	{
		Requirements.Requirement _requirement;
		GameObject _animateGameObject;

		public AnimatedSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription, gameObjectNames)
		{

		}

		public override void initialize(LevelContext levelContext)
        {
            // Runs before the object lookup below, which reads gameObject from the section's first
            // track object.
            base.initialize(levelContext);

			TrackObjectAnimationPlayer trackObjectAnimationPlayer =
				animateGameObject.AddComponent<TrackObjectAnimationPlayer>();
			trackObjectAnimationPlayer.animationName = GetAnimationName();
			trackObjectAnimationPlayer.requirement = requirement;
        }

		public AnimatedSectionDescription animatedSectionDescription {
			get {return (AnimatedSectionDescription) trackSectionDescription;}
		}

		public Requirements.Requirement requirement {
			get {
				// The base GetRequirementToAnimate returns null, which is passed to the player as
				// is and requested again on each access.
				if (_requirement == null) {
					_requirement = GetRequirementToAnimate();
				}

				return _requirement;
			} 
		}

		public GameObject animateGameObject {
			get {
				// Unity's == treats a destroyed GameObject as null, so a destroyed target is
				// looked up again.
				if (_animateGameObject == null) {
					_animateGameObject = GetGameObjectToAnimate();
				}

				return _animateGameObject;
			} 
		}

		virtual protected GameObject GetGameObjectToAnimate() {
			GameObject go = gameObject;
			if (animatedSectionDescription.animateObjectName != null) {
				// Without animateObjectName, the section's first game object itself is animated.
				go = gameObject.transform.FindChild(animatedSectionDescription.animateObjectName).gameObject;
			}
			return go;
		}

		virtual public Requirements.Requirement GetRequirementToAnimate ()
		{
			return null;
		}

		virtual public string GetAnimationName ()
		{
			return animatedSectionDescription.animationName;
		}
	}
}
