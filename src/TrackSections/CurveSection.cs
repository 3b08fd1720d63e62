/*
 * Builds each of the section's track objects as a Bezier track object, passing on the
 * description's flipped flag.
 */
namespace TrackSections {
	public class CurveSection : GameObjectSection 
	{
		
		public CurveSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription, gameObjectNames)
		{
		}

		/// <summary>
		/// Called once for each game object name while the section's pieces are chained end to
		/// start.
		/// </summary>
		protected override TrackObject CreateTrackObject(string name) {
			return new BezierTrackObject(name, trackSectionDescription.flipped);
		}
	}
}
