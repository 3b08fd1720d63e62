using System.Collections.Generic;

/// <summary>
/// An app's ids in the app stores; the platform picks the one of its own store.
/// </summary>
public class AppID
{
	public Dictionary<AppStoreIDType, string> ids = new Dictionary<AppStoreIDType, string>();
}
