using UnityEngine;

/// <summary>
/// Uses separate curves for x and y, so each axis can ease differently over the same duration.
/// </summary>
public class TweenerVector2Indep : PC_Tween {
	public AnimationCurve curvex;
	public AnimationCurve curvey;

	private float accumulated_time;
	private float time_multiplier;
	private Vector2 new_value;
	private bool first_boot = true;

	#region INITIALIZATION
	/// <summary>
	/// Rate per second is 1 / seconds_to_complete; a zero duration completes on the first update.
	/// </summary>
	public override void Initialization () {
		time_multiplier = 1 / seconds_to_complete;
	}
	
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
	}
	#endregion

	#region UPDATE
	public void Update () {
		// Scaled game time; pausing by timeScale halts progress.
		accumulated_time += Time.deltaTime * time_multiplier;

		// If the Tween has been completed
		if(accumulated_time >= 1){
			// The final frame evaluates at the overshot time rather than clamping to 1, so the
			// last value depends on the curve's behaviour past its end.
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
