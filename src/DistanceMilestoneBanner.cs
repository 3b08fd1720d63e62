using UnityEngine;

/// <summary>
/// 路程字拉伸标示条类
/// </summary>
public class DistanceMilestoneBanner : MonoBehaviour {
	
	public int[] presetDistances; // 预设的距离里程碑
	
	public int distanceInterval = 1000; // 距离间隔
	
	public UILabel distanceLabel;
	
	private float prevDistance = 0; // 上一次显示的距离
	
	private int nextIntervalDistance; // 下一步间隔距离
	
	private void Start() {
		nextIntervalDistance = distanceInterval;
	}
	
	/// <summary>
	/// Each milestone fires once on the frame distance crosses it, from prevDistance (exclusive) to
	/// current (inclusive).
	/// </summary>
	private void Update() {
		float currentDistance = MainGame.instance.distance;
		for (int i = 0, imax = presetDistances.Length; i < imax; i++) {
			CheckAndShowMilestone(presetDistances[i], currentDistance);
		}
		// Only the recurring interval advances; a large jump past several intervals shows each of
		// them this frame, so the next one stays ahead of the distance.
		while (CheckAndShowMilestone(nextIntervalDistance, currentDistance)) {
			nextIntervalDistance += distanceInterval;
		}
		prevDistance = currentDistance;
	}
	
	public bool CheckAndShowMilestone(int milestone, float currentDistance) {
		// Example: prev 998, current 1003 makes 1000 show; the next frame has prev 1003 and does
		// not repeat it.
		if (milestone > prevDistance && milestone <= currentDistance) {
			ShowDistance(milestone);
			return true;
		}
		return false;
	}
	
	public void ShowDistance(int distance) {
		if (!MainGame.instance.IsInTutorial()) {
			distanceLabel.text = distance.ToString() + Localization.instance.Get("m");
			animation.Play();
		}
	}
}
