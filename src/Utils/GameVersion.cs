// Kept in Utils/: src/gameVersion.cs (the version label) has the same name but for case.
public static class GameVersion
{
	/// <summary>
	/// The app's version as shown to services (ad networks, crash logs, the cloud save).
	/// </summary>
	public const string APP_VERSION = "1.0.0";
}
