using UnityEngine;
using Utils;

/// <summary>
/// An icon that flies from where something was collected to its counter and then goes away.  In
/// the game the icon is in the world and its counter in the HUD; in the menus both are in the
/// menus.
/// </summary>
public class Flycon : MonoBehaviour {
	/// <summary>
	/// Seconds a flight takes.
	/// </summary>
	private const float FLY_TIME = 0.5f;

	private Transform target;
	private Vector3 startPosition;
	private bool inGame;
	private float time;

	public static void CreateInGame(GameObject icon, Transform source, Transform target) {
		CreateInGame(icon, source, target, source.position);
	}

	/// <summary>
	/// The icon starts at startPosition instead of at the source.
	/// </summary>
	public static void CreateInGame(GameObject icon, Transform source, Transform target, Vector3 startPosition) {
		Fly(icon, target, startPosition, true);
	}

	/// <summary>
	/// The icon is put under the source, in the source's layer, and flies from there.
	/// </summary>
	public static void CreateInUI(GameObject icon, Transform source, Transform target) {
		GameObjectUtils.AttachGameObjectToParent(icon.transform, source, true);
		GameObjectUtils.SetLayerRecursively(icon, source.gameObject.layer);
		Fly(icon, target, source.position, false);
	}

	/// <summary>
	/// Icons in the game may come from a pool and fly again later, so an icon keeps its Flycon.
	/// Without a target there is nowhere to fly and the icon goes at once.
	/// </summary>
	private static void Fly(GameObject icon, Transform target, Vector3 startPosition, bool inGame) {
		Flycon flycon = icon.GetComponent<Flycon>();
		if (flycon == null) {
			flycon = icon.AddComponent<Flycon>();
		}
		flycon.target = target;
		flycon.startPosition = startPosition;
		flycon.inGame = inGame;
		flycon.time = 0f;
		flycon.enabled = true;
		icon.transform.position = startPosition;
		if (target == null) {
			flycon.Finish();
		}
	}

	private void Update() {
		time += Time.deltaTime;
		float t = Mathf.Min(time / FLY_TIME, 1f);
		transform.position = Vector3.Lerp(startPosition, GetTargetPosition(), t);
		if (t >= 1f) {
			Finish();
		}
	}

	/// <summary>
	/// In the game the HUD counter is drawn by the UI camera, so the icon flies to the point in
	/// front of the game camera that is seen at the same place on the screen, as far away as it
	/// started.  Without those cameras it flies to the counter's own position.
	/// </summary>
	private Vector3 GetTargetPosition() {
		if (inGame) {
			Camera uiCamera = NGUITools.FindCameraForLayer(target.gameObject.layer);
			Camera gameCamera = Camera.main;
			if (uiCamera != null && gameCamera != null) {
				Vector3 viewportPoint = uiCamera.WorldToViewportPoint(target.position);
				viewportPoint.z = gameCamera.WorldToViewportPoint(startPosition).z;
				return gameCamera.ViewportToWorldPoint(viewportPoint);
			}
		}
		return target.position;
	}

	/// <summary>
	/// Icons in the game go back to their pool.
	/// </summary>
	private void Finish() {
		enabled = false;
		if (inGame) {
			GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
		} else {
			Destroy(gameObject);
		}
	}
}
