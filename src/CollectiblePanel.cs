/*
 * Hides itself at start unless the weekly challenge exists, its session is active and its first
 * task is not completed.
 */
using UnityEngine;

public class CollectiblePanel : MonoBehaviour {

	void Start () {
		ChallengeItem weeklyChallengeItem = ChallengeManager.instance.weeklyChallengeItem;
		if (weeklyChallengeItem == null || !weeklyChallengeItem.IsSessionActive() || weeklyChallengeItem.tasks[0].IsCompleted()) {
			gameObject.SetActive (false);
		}
	}
}
