using UnityEngine;

/// <summary>
/// Keeps this UI element lined up horizontally with a 3D target after each frame's movement. The
/// target is projected through the main camera into viewport space, then back into world space with
/// the UI layer's camera, and only the x value is used.
/// </summary>
public class UIFollowPenguinInShop : MonoBehaviour 
{
	public Transform target;
	
	Transform thisTransform;
	Camera uiCamera;
	Vector3 newPosition;
	
	// Use this for initialization
	void Start () {
		uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		thisTransform = transform;
		newPosition = thisTransform.position;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		newPosition.x = WorldToPointOnCamera(target.position, uiCamera).x;
		thisTransform.position = newPosition;		
	}
	
	Vector3 WorldToPointOnCamera(Vector3 position, Camera camera)
	{
		Vector3 viewportPosition = Camera.main.WorldToViewportPoint(position);
		// Depth is zeroed before the reverse projection; only x is kept anyway.
		viewportPosition.z = 0;
		return camera.ViewportToWorldPoint(viewportPosition);
	}
}
