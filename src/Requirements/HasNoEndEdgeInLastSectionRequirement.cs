/*
 * Inverts the end-edge check, so it fails when no section exists yet and passes only after a
 * section without an end edge.
 */
namespace Requirements {

	public class HasNoEndEdgeInLastSectionRequirement : HasEndEdgeInLastSectionRequirement {

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return !base.IsSatisfiedWithLevelContext(levelContext);
		}
		#endregion

	}

}
