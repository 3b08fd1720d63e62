/// <summary>
/// The app stores an app can have an id in.
/// </summary>
public enum AppStoreIDType
{
	ITUNES_APPLE_ID,
	GOOGLE_PLAY,
	WP8_APP_ID
}
