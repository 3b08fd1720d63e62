/*
 * Satisfied while MainGame.instance.lettersLeft is non-empty; the level context is not consulted.
 */
namespace Requirements {
	public class ActiveCollectLetterTaskRequirement : BradevioRequirement {

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return MainGame.instance.lettersLeft.Count > 0;
		}
		#endregion
	}
}
