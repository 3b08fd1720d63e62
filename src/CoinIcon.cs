/*
 * Registers itself as the CoinIcon singleton in Start, caches its transform in Awake, and
 * unregisters when destroyed.
 */
using UnityEngine;
using Utils;

/// <summary>
/// 金币图标类
/// </summary>
public class CoinIcon : SingletonBehaviour {
	public Transform cachedTransform;
	
	private void Awake() {
		cachedTransform = transform;
	}
	
	private void Start() {
		RegisterInstance();
	}
	
	public static CoinIcon instance {
		get {
			return GetInstance<CoinIcon>();
		}
	}
	
	private void OnDestroy() {
		RemoveInstance();
	}
}
