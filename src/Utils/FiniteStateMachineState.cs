/*
 * Base state with empty hooks, so subclasses override only the callbacks they need.
 */
using UnityEngine;

namespace Utils
{
	public abstract class FiniteStateMachineState
	{
		public virtual void OnEnterState(){}
		public virtual void OnExitState(){}
		public virtual void Update(){}
		public virtual void LateUpdate(){}
	}
}
