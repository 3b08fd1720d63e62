/*
 * Registers itself as the DistanceIcon singleton in Start, caches its transform there, and
 * unregisters when destroyed.
 */
using UnityEngine;
using Utils;

/// <summary>
/// 里程图标类
/// </summary>
public class DistanceIcon : SingletonBehaviour {
	
	public Transform cachedTransform;
	
	private void Start() {
		RegisterInstance();
		cachedTransform = transform;
	}
	
	public static DistanceIcon instance {
		get {
			return GetInstance<DistanceIcon>();
		}
	}
	
	private void OnDestroy() {
		RemoveInstance();
	}
}
