using UnityEngine;

/// <summary>
/// Per-axis curve tween driven by real time, so it keeps running while the game is paused via
/// timeScale.
/// </summary>
public class TweenerVector2IndepOnPause : PC_Tween {
	public AnimationCurve curvex;
	public AnimationCurve curvey;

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
	/// Chooses the start point: initial_accumulated_time on every run, or only on the first when
	/// use_initial_only_on_boot is set.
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

		// Resets the real-time reference so time spent disabled is not added on the next frame.
		last_time = Time.realtimeSinceStartup;
	}
	#endregion

	#region UPDATE
	public void Update () {
		// Advances by unscaled wall-clock time between frames; for example, 0.1 s at a 2 s
		// duration adds 0.05.
		accumulated_time += (Time.realtimeSinceStartup-last_time) * time_multiplier;
		// Must update after the add, or the next delta would include this frame twice.
		last_time = Time.realtimeSinceStartup;


		// If the Tween has been completed
		if(accumulated_time >= 1){
			// Evaluated at the overshot time, not clamped to 1.
			new_value.x = curvex.Evaluate(accumulated_time);
			new_value.y = curvey.Evaluate(accumulated_time);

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
			new_value.x = curvex.Evaluate(accumulated_time);
			new_value.y = curvey.Evaluate(accumulated_time);

			// Send the message updating all the values
			foreach(PC_MustUpdateField mufield in parameters_to_update){
				mufield.UpdateField(new_value);
			}
		}
	}
	#endregion
}
