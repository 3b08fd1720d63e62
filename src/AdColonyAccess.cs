/// <summary>
/// Keeps the zone id passed to Configure in a static field; both availability checks return false.
/// </summary>
public class AdColonyAccess
{
	public static string activeZoneId = null;

	public static void Configure(string app_version, string app_id, string zone_id)
	{
		activeZoneId = zone_id;
	}

	public static bool IsVideoAvailable()
	{
		return false;
	}

	public static bool IsV4VCAvailable()
	{
		return false;
	}
}
