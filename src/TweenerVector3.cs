using UnityEngine;

/// <summary>
/// Single-curve Vector3 tween in scaled game time; all three components get the same curve value.
/// </summary>
public class TweenerVector3 : PC_Tween {

	public AnimationCurve curve;

	private float accumulated_time;
	private float time_multiplier;
	private Vector3 new_value;
	private bool first_boot = true;

	#region INITIALIZATION
	/// <summary>
	/// The rate makes accumulated_time reach 1 after seconds_to_complete; 0.5 s gives 2 per second.
	/// </summary>
	public override void Initialization () {
		time_multiplier = 1 / seconds_to_complete;
	}
	
	/// <summary>
	/// Restarts from 0 on later runs only when use_initial_only_on_boot is set.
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
		// Uses Time.deltaTime, so pausing via timeScale freezes the tween.
		accumulated_time += Time.deltaTime * time_multiplier;

		// If the Tween has been completed
		if(accumulated_time >= 1){
			// Evaluated at the overshot time, not 1, so the final value can differ slightly from
			// the curve's end key if the curve extends past 1.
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
