/*
 * Registers itself as the single instance on Awake and removes it on destroy, so menus can switch
 * the attached camera through the static instance. SetCameraEnabled does nothing when no camera
 * component is attached.
 */
using UnityEngine;

public class PenguinSelectionCamera : Utils.SingletonBehaviour
{
	// Use this for initialization
	void Awake() 
	{
		RegisterInstance();
	}
	
	private void OnDestroy()
	{
		RemoveInstance();
	}
	
	public static PenguinSelectionCamera instance
	{
		get{return Utils.SingletonBehaviour.GetInstance<PenguinSelectionCamera>();}
	}
	
	public void SetCameraEnabled(bool enabled)
	{
		if(camera != null)
		{
			camera.enabled = enabled;	
		}
	}
}
