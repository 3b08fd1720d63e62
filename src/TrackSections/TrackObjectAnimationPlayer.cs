using UnityEngine;

namespace TrackSections {
	/// <summary>
	/// Plays an animation of a track object once its requirement holds (at once without one), for
	/// example an icicle falling when the player comes near. A hidden object is shown when it plays.
	/// </summary>
	public class TrackObjectAnimationPlayer : MonoBehaviour
	{
		/// <summary>
		/// Null plays the object's default animation.
		/// </summary>
		public string animationName;
		public Requirements.Requirement requirement;

		void Update()
		{
			if (requirement == null || requirement.IsSatisfied(MainGame.instance.levelContext)) {
				Renderer objectRenderer = gameObject.renderer;
				if (objectRenderer != null) {
					objectRenderer.enabled = true;
				}

				if (animationName != null) {
					animation.Play(animationName);
				}
				else {
					animation.Play();
				}

				// Played once.
				enabled = false;
			}
		}
	}
}
