/*
 * Marker component that GooglePlayGameServicesAccess adds after a successful sign-in and destroys
 * on sign-out.
 */
using UnityEngine;

public class GooglePlayGameServicesAuthenticateOnResume : MonoBehaviour
{
	private void OnApplicationPause(bool pause)
	{
	}
}
