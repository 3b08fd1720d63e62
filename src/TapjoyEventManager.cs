/*
 * Component whose tap-points handler acts on a positive count: it spends those points at Tapjoy,
 * adds the same number of coins to the local player, saves the game and announces the coins.
 */
using UnityEngine;

public class TapjoyEventManager : MonoBehaviour
{
	public void Awake()
	{
		if (Tapjoy.IsSupported() && Tapjoy.initialized)
		{
		}
	}

	private void OnDestroy()
	{
		if (Tapjoy.IsSupported())
		{
		}
	}

	private void OnGetTapPointsSucceeded(int points)
	{
		if (points > 0)
		{
			Tapjoy.SpendTapPoints(points);
			MainController.instance.localPlayer.AddCoins(points);
			MainController.instance.SaveGame();
			GameEventManager.instance.NotifyCoinsReceivedFromAdProvider(points);
		}
	}
}
