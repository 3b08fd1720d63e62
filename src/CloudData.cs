/// <summary>
/// What is known about the data kept in the cloud: the device that wrote it and the app version
/// that wrote it.
/// </summary>
public class CloudData
{
	public string deviceKey;
	public string appVersion;

	public CloudData(string deviceKey, string appVersion)
	{
		this.deviceKey = deviceKey;
		this.appVersion = appVersion;
	}
}
