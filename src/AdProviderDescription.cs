using UnityEngine;

/// <summary>
/// Base for the descriptions of the ad providers: the provider's settings, read from XML by the
/// subclasses, and its start-up.
/// </summary>
public abstract class AdProviderDescription : Description
{
	/// <summary>
	/// Starts the provider's SDK with the settings.
	/// </summary>
	public abstract void Init();

	/// <summary>
	/// A provider that reports events puts its event manager on the shared event manager's
	/// object and returns it; the others have none.
	/// </summary>
	public virtual MonoBehaviour CreateEventManager(AdProviderEventManager eventManager)
	{
		return null;
	}
}
