namespace Utils
{
	/// <summary>
	/// How TimeUtils writes the unit: Normal as a word ("3 hours"), Short as a letter ("3h").
	/// </summary>
	public enum TimeUnitStringFormat
	{
		Normal,
		Short
	}
}
