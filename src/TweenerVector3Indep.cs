using UnityEngine;

/// <summary>
/// Three independent curves share one clock, one per axis.
/// </summary>
public class TweenerVector3Indep : PC_Tween {
	public AnimationCurve curvex;
	public AnimationCurve curvey;
	public AnimationCurve curvez;

	private float accumulated_time;
	private float time_multiplier;
	private Vector3 new_value;
	private bool first_boot = true;


	#region INITIALIZATION
	/// <summary>
	/// A zero duration gives an infinite rate and completes on the first frame.
	/// </summary>
	public override void Initialization () {
		time_multiplier = 1 / seconds_to_complete;
	}
	
	/// <summary>
	/// The start point depends on use_initial_only_on_boot, as in the other tweeners.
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
	}
	#endregion

	#region UPDATE
	public void Update () {
		// Scaled time; stops while timeScale is 0.
		accumulated_time += Time.deltaTime * time_multiplier;

		// If the Tween has been completed
		if(accumulated_time >= 1){
			// The final values use the overshot time rather than 1.
			new_value.x = curvex.Evaluate(accumulated_time);
			new_value.y = curvey.Evaluate(accumulated_time);
			new_value.z = curvez.Evaluate(accumulated_time);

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
			new_value.x = curvex.Evaluate(accumulated_time);
			new_value.y = curvey.Evaluate(accumulated_time);
			new_value.z = curvez.Evaluate(accumulated_time);

			// Send the message updating all the values
			foreach(PC_MustUpdateField mufield in parameters_to_update){
				mufield.UpdateField(new_value);
			}
		}
	}
	#endregion
}
