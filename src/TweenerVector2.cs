using UnityEngine;

/// <summary>
/// Drives every field with one curve, feeding the same value into both components of a Vector2.
/// </summary>
public class TweenerVector2 : PC_Tween {

	public AnimationCurve curve;

	private float accumulated_time;
	private float time_multiplier;
	private Vector2 new_value;
	private bool first_boot = true;

	#region INITIALIZATION
	/// <summary>
	/// Converts the duration into a rate so accumulated_time runs from 0 to 1; for example, 2
	/// seconds gives 0.5 per second. Zero seconds yields infinity and finishes on the first frame.
	/// </summary>
	public override void Initialization () {
		time_multiplier = 1 / seconds_to_complete;
	}
	
	/// <summary>
	/// With use_initial_only_on_boot set, only the first run starts at initial_accumulated_time;
	/// later runs restart from 0.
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
		// Uses scaled game time, so this tween stops while Time.timeScale is 0.
		accumulated_time += Time.deltaTime * time_multiplier;

		// If the Tween has been completed
		if(accumulated_time >= 1){
			// Evaluates the curve at exactly 1 on completion, so an overshoot past 1 never reaches
			// the fields.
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
