/// <summary>
/// Kinds of device the game runs on, as named in description XML (case ignored): IOS, Android,
/// WP8, and Desktop for everything else.
/// </summary>
public enum RuntimePlatformGroup
{
	IOS,
	Android,
	WP8,
	Desktop
}
