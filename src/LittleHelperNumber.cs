/// <summary>
/// Which little-helper offer a popup shows: LHN_1 the first, LHN_125 the second.
/// </summary>
public enum LittleHelperNumber
{
	LHN_1,
	LHN_125
}
