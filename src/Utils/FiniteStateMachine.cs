/*
 * Minimal state machine holding one current state. It calls the exit and enter hooks when the
 * state changes and passes per-frame Update and LateUpdate calls on to the current state.
 */
namespace Utils
{
	public class FiniteStateMachine
	{
		FiniteStateMachineState currentState;
		
		public void SetState(FiniteStateMachineState newState)
		{
			// Setting the same state again is ignored, so its hooks do not run again; the old
			// state always exits before the new one enters.
			if(newState != this.currentState)
			{
				if (this.currentState != null) this.currentState.OnExitState();
				this.currentState = newState;
				newState.OnEnterState();

			}
		}

		public void Update()
		{
			if (this.currentState != null) this.currentState.Update();
		}
		
		public void LateUpdate()
		{
			if (this.currentState != null) this.currentState.LateUpdate();
		}
	}
}
