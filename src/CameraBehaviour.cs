/*
 * Base for camera modes sharing one GameObject: each starts disabled, and enabling one turns off
 * all its sibling CameraBehaviour components.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
	private CameraBehaviour[] cameraBehaviours = null;
	
	public virtual void Awake()
	{
		// Cached once; the array includes this component itself, which OnEnable skips.
		cameraBehaviours = GetComponents<CameraBehaviour>();
		enabled = false;
	}

	public virtual void OnEnable()
	{
		// Disable all camera behaviours but this one.
		foreach (CameraBehaviour behaviour in cameraBehaviours)
		{
			if (behaviour != this)
			{
				behaviour.enabled = false;
			}
		}
	}
}
