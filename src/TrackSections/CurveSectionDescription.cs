/*
 * Creates a CurveSection from the description's game object names.
 */
namespace TrackSections {
	public class CurveSectionDescription : GameObjectSectionDescription {

		public CurveSectionDescription ()
		{
		}

		public override TrackSection CreateTrackSection ()
		{
			return new CurveSection(this, names);
		}
	}
}
