/*
 * Registers itself as the CollectibleTokenIcon singleton in Awake, caches its transform, and
 * unregisters when destroyed.
 */
using UnityEngine;
using Utils;

public class CollectibleTokenIcon : SingletonBehaviour {
	
	public Transform cachedTransform;
	
	private void Awake() {
		RegisterInstance();
		cachedTransform = transform;
	}
	
	public static CollectibleTokenIcon instance {
		get {
			return GetInstance<CollectibleTokenIcon>();
		}
	}
	
	private void OnDestroy() {
		RemoveInstance();
	}
}
