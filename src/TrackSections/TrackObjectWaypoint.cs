namespace TrackSections {
	/// <summary>
	/// A waypoint of a placed track object (where the track path enters or leaves it), in world
	/// space at the time it was asked for.
	/// </summary>
	public class TrackObjectWaypoint
	{
		DirectionalPoint3 point;

		public TrackObjectWaypoint(DirectionalPoint3 point)
		{
			this.point = point;
		}

		public DirectionalPoint3 ToDirectionalPoint3()
		{
			return point;
		}
	}
}
