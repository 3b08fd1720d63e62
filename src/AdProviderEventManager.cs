using UnityEngine;

/// <summary>
/// The object the ad providers put their event managers on (AdProviderDescription.CreateEventManager).
/// </summary>
public class AdProviderEventManager : MonoBehaviour
{
}
