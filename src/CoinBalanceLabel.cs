/*
 * Shows the local player's coin count in a ValueLabel it adds to itself. The value is set once at
 * start with the flag false, then with true on each CoinsUpdated event. It unsubscribes on
 * destroy.
 */
using UnityEngine;

public class CoinBalanceLabel : MonoBehaviour
{
    public ValueLabel valueLabel;

    void Start()
    {
        // Replaces any valueLabel assigned in the inspector with a newly added component.
        valueLabel = gameObject.AddComponent<ValueLabel>();
        valueLabel.SetValue(MainController.instance.localPlayer.coins, false);

        MainController.instance.localPlayer.CoinsUpdated += OnCoinsUpdated;
    }

    void OnCoinsUpdated()
    {
        valueLabel.SetValue(MainController.instance.localPlayer.coins, true);
    }

    void OnDestroy()
    {
        MainController.instance.localPlayer.CoinsUpdated -= OnCoinsUpdated;
    }
}
