/*
 * Shows the run's distance floored to a whole number, set from MainGame at start and updated on
 * each DistanceUpdatedEvent; e.g. 249.7 shows as 249. OnDestroy unsubscribes while MainGame still
 * exists.
 */
using UnityEngine;

/// <summary>
/// 里程显示类
/// </summary>
public class InGameDistanceLabel : MonoBehaviour {
	private UILabel label;
	
	private void Start() {
		label = GetComponent<UILabel>();
		SetDistance(MainGame.instance.distance);
		MainGame.instance.DistanceUpdatedEvent += OnDistanceUpdated;
	}
	
	private void OnDistanceUpdated(float distance) {
		SetDistance(distance);
	}
	
	private void SetDistance(float distance) {
		label.text = Mathf.FloorToInt(distance).ToString();
	}
	
	public void OnDestroy() {
		if (MainGame.instance != null) {
			MainGame.instance.DistanceUpdatedEvent -= OnDistanceUpdated;
		}
	}
}
