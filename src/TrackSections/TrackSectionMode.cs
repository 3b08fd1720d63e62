namespace TrackSections {
	/// <summary>
	/// How the player moves on a section: running, flying (flight mode) or sliding on the belly.
	/// Read from the "mode" attribute of a track section description.
	/// </summary>
	public enum TrackSectionMode
	{
		Normal,
		Flight,
		Sliding
	}
}
