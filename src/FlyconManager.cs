using UnityEngine;
using Utils;

/* Knows where the flying reward icons of the menus go: to the child of this object named after
 * the reward's target label ("coin", "cash", "energy", "helperCount", "other"). */
public class FlyconManager : SingletonBehaviour {
	public static FlyconManager instance {
		get {
			return GetInstance<FlyconManager>();
		}
	}

	private void Awake() {
		RegisterInstance();
	}

	private void OnDestroy() {
		RemoveInstance();
	}

	/* Null when no target has the label. */
	public Transform GetTarget(string label) {
		return transform.FindChild(label);
	}
}
