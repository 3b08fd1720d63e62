/*
 * Mirrors the local player's cash in a ValueLabel added at Start. The first value is set with the
 * flag false, each CashUpdated value with it true, and OnDestroy unsubscribes.
 */
using UnityEngine;

public class CashBalanceLabel : MonoBehaviour {
	
	public ValueLabel valueLabel;
	
	private void Start() {
		valueLabel = gameObject.AddComponent<ValueLabel>();
		valueLabel.SetValue(MainController.instance.localPlayer.cash, false);
		MainController.instance.localPlayer.CashUpdated += OnCashUpdated;
	}
	
	private void OnCashUpdated() {
		valueLabel.SetValue(MainController.instance.localPlayer.cash, true);
	}
	
	private void OnDestroy() {
		MainController.instance.localPlayer.CashUpdated -= OnCashUpdated;
	}

}
