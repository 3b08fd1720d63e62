using System.Collections;

public class GooglePlayGameServicesAccess
{
	/// <summary>
	/// The wait coroutine runs for 5 seconds.
	/// </summary>
	private const float AUTHENTICATION_TIMEOUT = 5f;
	/// <summary>
	/// True from PreAuthenticate until a success or failure event or the timeout calls PostAuthenticate.
	/// </summary>
	public static bool authenticating;
	private static UnityEngine.MonoBehaviour coroutineContainer;

	public static void AttemptSilentAuthentication()
	{
		PreAuthenticate();
	}

	public static void Authenticate()
	{
		PreAuthenticate();
	}

	public static void SignOut()
	{
		GooglePlayGameServicesAuthenticateOnResume authenticateOnResume = MainController.instance.GetComponent<GooglePlayGameServicesAuthenticateOnResume>();
		if (authenticateOnResume != null)
		{
			UnityEngine.Object.Destroy(authenticateOnResume);
		}
	}

	private static void PreAuthenticate()
	{
		// A fresh component hosts the coroutine so RemoveCoroutineContainer can stop it by
		// destroying that component; a pending attempt's component goes first.
		RemoveCoroutineContainer();
		coroutineContainer = MainController.instance.gameObject.AddComponent<UnityEngine.MonoBehaviour>();
		coroutineContainer.StartCoroutine(WaitForAuthentication());
		authenticating = true;
	}

	private static System.Collections.IEnumerator WaitForAuthentication()
	{
		// With no success or failure event by then, the wait ends the attempt.
		yield return new UnityEngine.WaitForSeconds(AUTHENTICATION_TIMEOUT);
		PostAuthenticate();
	}

	private static void RemoveCoroutineContainer()
	{
		if (coroutineContainer != null)
		{
			coroutineContainer.StopAllCoroutines();
			UnityEngine.Object.Destroy(coroutineContainer);
			coroutineContainer = null;
		}
	}

	private static void PostAuthenticate()
	{
		RemoveCoroutineContainer();
		authenticating = false;
	}

	private static void OnAuthenticationSucceededEvent(string param)
	{
		PostAuthenticate();
		// At most one resume component is added after a sign-in.
		if (MainController.instance.GetComponent<GooglePlayGameServicesAuthenticateOnResume>() == null)
		{
			MainController.instance.gameObject.AddComponent<GooglePlayGameServicesAuthenticateOnResume>();
		}
	}

	private static void OnAuthenticationFailedEvent(string message)
	{
		PostAuthenticate();
	}
}
