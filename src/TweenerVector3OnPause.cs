using UnityEngine;

/// <summary>
/// Single-curve Vector3 tween in real time, independent of Time.timeScale.
/// </summary>
public class TweenerVector3OnPause : PC_Tween {

	public AnimationCurve curve;

	private float accumulated_time;
	private float time_multiplier;
	private Vector3 new_value;
	private float last_time;
	private bool first_boot = true;

	#region INITIALIZATION
	public override void Initialization () {
		time_multiplier = 1 / seconds_to_complete;
	}
	
	/// <summary>
	/// The start depends on use_initial_only_on_boot; the real-time reference then resets to now.
	/// </summary>
	public override void ExecutionInitialization () {
		if(use_initial_only_on_boot){
			if(first_boot){
				first_boot = false;
				accumulated_time = initial_accumulated_time;
			}
			else{
				accumulated_time = 0;
			}
		}else{
			accumulated_time = initial_accumulated_time;
		}

		// Without this reset the first frame after enabling would jump by all time elapsed since
		// the previous run.
		last_time = Time.realtimeSinceStartup;
	}
	#endregion

	#region UPDATE
	public void Update () {
		// Unscaled delta times the rate; 0.5 s at a 2 s duration adds 0.25.
		accumulated_time += (Time.realtimeSinceStartup-last_time) * time_multiplier;
		last_time = Time.realtimeSinceStartup;

		// If the Tween has been completed
		if(accumulated_time >= 1){
			// Uses the overshot time, unlike the Vector2 single-curve tweeners, which clamp to 1.
			new_value = Vector3.one * curve.Evaluate(accumulated_time);
			
			// send message with final result
			foreach(PC_MustUpdateField mufield in parameters_to_update){
				mufield.UpdateField(new_value);
			}
			
			// Make the tween inactive
			enabled = false;
			
			// If the next actions are scheduled to launch on finish
	      	if (next_actions_schedule == Type_ActionSchedule.LaunchOnActionFinish){
				ExecuteNextActions();
			}
			
		}else{
			// Calculate the value to output tween
			new_value = Vector3.one * curve.Evaluate(accumulated_time);
			
			// Send the message updating all the values
			foreach(PC_MustUpdateField mufield in parameters_to_update){
				mufield.UpdateField(new_value);
			}
		}
	}
	#endregion
}
