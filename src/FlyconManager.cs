using UnityEngine;
using Utils;

/// <summary>
/// Knows where the flying reward icons of the menus go: to the child of this object named after
/// the reward's target label ("coin", "cash", "energy", "helperCount", "other").
/// </summary>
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

	/// <summary>
	/// Null when no target has the label.
	/// </summary>
	public Transform GetTarget(string label) {
		return transform.FindChild(label);
	}
}
