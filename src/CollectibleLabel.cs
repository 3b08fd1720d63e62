/*
 * Shows the progress of the weekly challenge's first task as current/max while that challenge's
 * session is active, and hides the label otherwise. It refreshes at start and on each token
 * pickup. At start it also replaces the icon container's children with the task's icon.
 */
using UnityEngine;
using Utils;

public class CollectibleLabel : MonoBehaviour {
	
	public Transform iconContainer;
	
	private UILabel label;
	
	void Start () {
		label = GetComponent<UILabel>();
		GameEventManager.instance.TokenPickupEvent += OnTokenPickupEvent;
		RefreshTokens();
		//Reset icon
		GameObjectUtils.DestroyAllChildren(iconContainer);
		ChallengeItem weeklyChallengeItem = ChallengeManager.instance.weeklyChallengeItem;
		if (weeklyChallengeItem != null && weeklyChallengeItem.IsSessionActive()) {
			weeklyChallengeItem.tasks[0].description.CreateIcon(iconContainer);	
		}
	}
	
	private void OnTokenPickupEvent() {
		RefreshTokens();
	}
	
	private void RefreshTokens() {
		ChallengeItem weeklyChallengeItem = ChallengeManager.instance.weeklyChallengeItem;
		if (weeklyChallengeItem != null && weeklyChallengeItem.IsSessionActive()) {
			label.gameObject.SetActive(true);
			int current = MainGame.instance.tokens;
			int maxTokens = 0;
			CollectibleTask task = weeklyChallengeItem.tasks[0] as CollectibleTask;
			if (task != null) {
				// Tokens picked up this run are added to the task's stored value and capped at its
				// maximum; e.g. 7 stored plus 5 picked up with max 10 shows 10/10. If the task is
				// not a CollectibleTask, max stays 0.
				current += task.GetCurrentValue();
				maxTokens = task.GetMaxValue();
				current = Mathf.Min(current, task.GetMaxValue());
			}
			label.text = current + "/" + maxTokens;
		}
		else {
			label.gameObject.SetActive(false);
		}
	}
	
	public void OnDestroy() {
		if (GameEventManager.instance != null) {
			GameEventManager.instance.TokenPickupEvent -= OnTokenPickupEvent;
		}
	}
}
