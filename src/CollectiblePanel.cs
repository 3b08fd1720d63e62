using UnityEngine;

public class CollectiblePanel : MonoBehaviour {

	/// <summary>
	/// Hidden when there is no active weekly challenge or its first task is already complete.
	/// </summary>
	void Start () {
		ChallengeItem ci = ChallengeManager.instance.weeklyChallengeItem;
		if (ci == null || !ci.IsSessionActive() || ci.tasks[0].IsCompleted()) {
			gameObject.SetActive (false);
		}
	}
}
