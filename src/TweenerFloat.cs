/*
 * Drives every target in parameters_to_update from an AnimationCurve over normalized time 0..1,
 * advanced by Time.deltaTime on each Update. Before Initialization the speed is 0 and time never
 * advances. ExecutionInitialization picks each run's start point.
 */
using UnityEngine;

public class TweenerFloat: PC_Tween {
	public AnimationCurve curve;
	private float accumulated_time;
	private float time_multiplier;
	private float new_value;
	private bool first_boot = true;
	// Use this for initialization
	public override void Initialization () {
		// Example: 2 seconds plus a Random.value of 0.5 times 1 random second gives 0.4 per
		// second, so the tween finishes in 2.5 seconds.
		time_multiplier = 1f / (seconds_to_complete + Random.value * random_seconds_to_complete);
	}
	// Call each time it is executed
	public override void ExecutionInitialization() {
		//Reset values
		if (use_initial_only_on_boot) {
			if (first_boot) {
				first_boot = false;
				accumulated_time = initial_accumulated_time;
			} else {
				accumulated_time = 0;
			}
		} else {
			accumulated_time = initial_accumulated_time;
		}

	}
	public void Update () {
		accumulated_time += Time.deltaTime* time_multiplier;
		if (accumulated_time >= 1f){
			// Evaluating at exactly 1 keeps an overshoot such as 1.03 from reading past the
			// curve's end.
			new_value = curve.Evaluate ( 1f);
			// Update target scripts
			foreach (PC_MustUpdateField updater in parameters_to_update) {
				updater.UpdateField (new_value);
			}
			enabled = false;
			if (next_actions_schedule == Type_ActionSchedule.LaunchOnActionFinish) {
				ExecuteNextActions ();
			}
		}else{			
			new_value = curve.Evaluate (accumulated_time);
			// Update target scripts
			foreach (PC_MustUpdateField updater in parameters_to_update) {
				updater.UpdateField (new_value);
			}
		}
	}
	public void SetCurrentAccumulatedTime(float new_ac){
		accumulated_time = new_ac;
	}
}
