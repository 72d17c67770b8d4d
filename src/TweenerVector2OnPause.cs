using UnityEngine;

/// <summary>
/// Single-curve Vector2 tween measured in real time, unaffected by Time.timeScale.
/// </summary>
public class TweenerVector2OnPause : PC_Tween {

	public AnimationCurve curve;

	private float accumulated_time;
	private float time_multiplier;
	private Vector2 new_value;
	private float last_time;
	private bool first_boot = true;

	#region INITIALIZATION
	public override void Initialization () {
		time_multiplier = 1 / seconds_to_complete;
	}
	
	/// <summary>
	/// The start time depends on use_initial_only_on_boot; real-time tracking then restarts from
	/// now.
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

		// Without this the first delta would include all time since the last run or since startup.
		last_time = Time.realtimeSinceStartup;
	}
	#endregion

	#region UPDATE
	public void Update () {
		// Real elapsed seconds times the rate; with a 4 s duration, one 0.25 s frame adds 0.0625.
		accumulated_time += (Time.realtimeSinceStartup-last_time) * time_multiplier;
		last_time = Time.realtimeSinceStartup;


		// If the Tween has been completed
		if(accumulated_time >= 1){
			// Clamps the final value to curve.Evaluate(1), unlike the per-axis variants.
			new_value = Vector2.one * curve.Evaluate(1);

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
			new_value = Vector2.one * curve.Evaluate(accumulated_time);

			// Send the message updating all the values
			foreach(PC_MustUpdateField mufield in parameters_to_update){
				mufield.UpdateField(new_value);
			}
		}
	}
	#endregion
}
