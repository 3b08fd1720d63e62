/*
 * Base for requirements that need a LevelContext. IsSatisfied casts the general context with as,
 * so a context of any other type reaches subclasses as null.
 */
namespace Requirements {
	public abstract class BradevioRequirement : Requirement {
		#region implemented abstract members of Requirement
		protected abstract bool IsSatisfiedWithLevelContext(LevelContext levelContext);

		public override bool IsSatisfied(RequirementContext context) {
			return IsSatisfiedWithLevelContext(context as LevelContext);
		}
		#endregion
	}
}
