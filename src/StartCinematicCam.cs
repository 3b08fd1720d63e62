/*
 * Opening camera mode that blocks the target's input, aims at the target and hands over to the
 * next camera after two seconds.
 */
using UnityEngine;

public class StartCinematicCam : CameraBehaviour
{
	public MonsterController target;
	public MonoBehaviour nextCam;
	public float startTime;

	private Transform thisTransform;
	private Transform targetTransform;

	override public void Awake()
	{
		base.Awake();
		thisTransform = transform;
		targetTransform = target.transform;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		
		target.inputDisabled = true;
		// The two-second timer counts from when this mode is enabled, using scaled game time.
		startTime = Time.time;
	}
	
	void OnDisable()
	{
		target.inputDisabled  = false;
	}

	void LateUpdate()
	{
		thisTransform.forward = targetTransform.position - thisTransform.position;
		
		// Enabling the next camera disables this one through CameraBehaviour.OnEnable, and
		// OnDisable then gives input back.
		if (Time.time - startTime >= 2f)
		{
			// default back to MonsterChaseCamera if nothing was set.
			if (nextCam == null)
			{
				nextCam = GetComponent<MonsterChaseCamera>();
			}
			
			// then start the game
			nextCam.enabled = true;
			// Cleared so a later run falls back to MonsterChaseCamera unless another camera is
			// assigned.
			nextCam = null;
		}
	}
}
