/*
 * Runs the same curve tween as TweenerFloat, but time advances by the change in
 * Time.realtimeSinceStartup. It therefore keeps running while Time.timeScale is 0, for example
 * after TweenTimeScale has set it to zero.
 */
using UnityEngine;

public class TweenerFloatOnPause: PC_Tween {
	public AnimationCurve curve;
	private float accumulated_time;
	private float time_multiplier;
	private float new_value;
	private float last_time;
	private bool first_boot = true;
	
	// Use this for initialization
	public override void Initialization () {
		// The random share is drawn here once, so every later run reuses the same duration until
		// Initialization runs again.
		time_multiplier = 1f / (seconds_to_complete + Random.value*random_seconds_to_complete);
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
		// Resetting last_time here keeps the time before this run out of the first Update's delta.
		last_time = Time.realtimeSinceStartup;

	}
	public void Update () {
		accumulated_time += (Time.realtimeSinceStartup-last_time)*time_multiplier;
		last_time = Time.realtimeSinceStartup;		
		if (accumulated_time >= 1f){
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
