/*
 * Shows the run's coins floored to a whole number, set at start and on each CoinsUpdatedEvent;
 * e.g. 12.9 shows 12. OnDestroy unsubscribes while MainGame still exists.
 */
using UnityEngine;

public class InGameCoinsLabel : MonoBehaviour {
	private UILabel label;
	
	private void Start() {
		label = GetComponent<UILabel>();
		SetCoins(MainGame.instance.coins);
		MainGame.instance.CoinsUpdatedEvent += OnCoinsUpdated;
	}
	
	private void OnCoinsUpdated(float coins) {
		SetCoins(coins);
	}
	
	private void SetCoins(float coins) {
		label.text = Mathf.FloorToInt(coins).ToString();
	}
	
	public void OnDestroy() {
		if (MainGame.instance != null) {
			MainGame.instance.CoinsUpdatedEvent -= OnCoinsUpdated;
		}
	}
}
