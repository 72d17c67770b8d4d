/*
 * Waits delay seconds through Invoke once executed, then disables itself and starts successors
 * under LaunchOnActionFinish; Invoke follows Time.timeScale.
 */
using UnityEngine;

public class DelayAction : PC_ActionScheduled {

	public float delay;

	// Use this for initialization
	void Start () {
	
	}
	
	public override void ExecutionInitialization(){
		Invoke("Delay",delay);
	}

	public void Delay () {
		this.enabled = false;

		if (next_actions_schedule == Type_ActionSchedule.LaunchOnActionFinish) {
			ExecuteNextActions ();
		}
	}
}
