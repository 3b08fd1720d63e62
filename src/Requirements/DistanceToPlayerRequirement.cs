/*
 * Passes when the player is within a given horizontal radius of a fixed transform; a player
 * exactly on the edge counts.
 */
using UnityEngine;

namespace Requirements {
	public class DistanceToPlayerRequirement : BradevioRequirement {

		private float distanceSqr;

		private Transform transform;

		public DistanceToPlayerRequirement(float distance, Transform transform) {
			// Squared once here so each check compares squared lengths without a square root; a
			// distance of 5 gives 25.
			distanceSqr = distance * distance;
			this.transform = transform;
		}

		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			Vector3 difference = levelContext.playerController.cachedTransform.position - transform.position;
			// Height is ignored: an offset of (3, 10, 4) counts as 5 and passes a radius of 5.
			difference.y = 0;
			return difference.sqrMagnitude <= distanceSqr;
		}
		#endregion
	}
}
