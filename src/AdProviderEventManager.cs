using UnityEngine;

/// <summary>
/// The object the ad providers put their event managers on (AdProviderDescription.CreateEventManager).
/// At the start it sets up every ad provider that the descriptions name.
/// </summary>
public class AdProviderEventManager : MonoBehaviour
{
	private void Start()
	{
		foreach (AdProviderDescription adProvider in DescriptionDatabase.FindDescriptions<AdProviderDescription>())
		{
			adProvider.Init();
			adProvider.CreateEventManager(this);
		}
	}
}
