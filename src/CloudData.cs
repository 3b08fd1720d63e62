/// <summary>
/// The data kept in the cloud; the device and app version that wrote it are not kept.
/// </summary>
public class CloudData
{
	public CloudData(string deviceKey, string appVersion)
	{
	}
}
