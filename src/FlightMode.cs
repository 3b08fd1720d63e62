using UnityEngine;

/// <summary>
/// Flight mode, on MainGame's object while the player flies the flight track: the plane and the
/// flight sky are shown, and the flight meter runs down over the flight time (10 seconds, longer
/// with the flight upgrade). When it is empty MainGame lands the player.
/// </summary>
public class FlightMode : MonoBehaviour
{
	public const float DEFAULT_FLIGHT_TIME = 10f;

	private float flightTime;
	private float timeLeft;

	void Awake()
	{
		MainGame mainGame = MainGame.instance;

		flightTime = mainGame.GetUpgradedValue<FlightStatUpgradeDescription>(DEFAULT_FLIGHT_TIME);
		timeLeft = flightTime;

		mainGame.playerController.plane.SetActive(true);
		mainGame.defaultSkyBox.SetActive(false);
		mainGame.flightSkyBox.SetActive(true);
	}

	void Update()
	{
		timeLeft -= Time.deltaTime;
		MainGame.instance.flightMeter = timeLeft / flightTime;

		if (timeLeft <= 0f)
		{
			MainGame.instance.ExitFlightMode();
		}
	}

	void OnDestroy()
	{
		MainGame mainGame = MainGame.instance;
		if (mainGame != null)
		{
			mainGame.playerController.plane.SetActive(false);
			mainGame.defaultSkyBox.SetActive(true);
			mainGame.flightSkyBox.SetActive(false);
		}
	}

	public float GetTimeLeft()
	{
		return Mathf.Max(0f, timeLeft);
	}
}
