/*
 * Waits delay seconds of real time, so the wait still runs while Time.timeScale is 0. Execution
 * records the start time, then Update polls each frame until the delay has passed.
 */
using UnityEngine;

public class DelayActionOnPause : PC_ActionScheduled {

	public float delay;

	//Tiempo inicial de la animación
	private float initial_time;
	private float time_to_wait;


	void Start(){
	
	}

	public override void ExecutionInitialization(){

		// Execution enables the component, so Update starts polling from this timestamp.
		initial_time = Time.realtimeSinceStartup;
	}


	void Update(){

		//Descartar casos pequeños
		if((Time.realtimeSinceStartup - initial_time) < delay){
			return;
		}

		// Disabling stops the polling, so successors are launched only once.
		this.enabled = false;

		if (next_actions_schedule == Type_ActionSchedule.LaunchOnActionFinish) {
			ExecuteNextActions ();
		}
	}

}
