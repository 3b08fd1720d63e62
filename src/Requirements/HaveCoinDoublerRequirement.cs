/*
 * Passes when the game reached through the level context has haveCoinDoubler set.
 */
using UnityEngine;

namespace Requirements {
	public class HaveCoinDoublerRequirement : BradevioRequirement {
		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return levelContext.mainGame.haveCoinDoubler;
		}
		#endregion
	}
}
