using UnityEngine;
using Utils;

/// <summary>
/// The star counter icon of the HUD, which collected stars fly to.
/// </summary>
public class StarIcon : SingletonBehaviour {
	/// <summary>
	/// Registers in Start, so the instance is not available to other scripts' Awake.
	/// </summary>
	public Transform cachedTransform;
	
	private void Awake() {
		cachedTransform = transform;
	}
	
	private void Start() {
		RegisterInstance();
	}
	
	public static StarIcon instance {
		get {
			return GetInstance<StarIcon>();
		}
	}
	
	private void OnDestroy() {
		RemoveInstance();
	}
}
