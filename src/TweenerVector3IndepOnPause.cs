/*
 * Plays a tween on real time, so it keeps advancing while Time.timeScale is zero. Each Update adds
 * the wall-clock gap since last_time, scaled to a 0..1 progress, evaluates one curve per axis and
 * sends the Vector3 to every field in parameters_to_update. At 1 or more it sends the last value,
 * disables itself and can launch the next actions.
 */
using UnityEngine;

public class TweenerVector3IndepOnPause : PC_Tween {
	public AnimationCurve curvex;
	public AnimationCurve curvey;
	public AnimationCurve curvez;

	private float accumulated_time;
	private float time_multiplier;
	private Vector3 new_value;
	private float last_time;
	private bool first_boot = true;


	#region INITIALIZATION
	public override void Initialization () {
		// A seconds_to_complete of 2 gives 0.5, so two real seconds take progress from 0 to 1.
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

		// Resetting last_time here keeps the first Update from counting time that passed before
		// the run started.
		last_time = Time.realtimeSinceStartup;
	}
	#endregion

	#region UPDATE
	public void Update () {
		accumulated_time += (Time.realtimeSinceStartup-last_time) * time_multiplier;
		last_time = Time.realtimeSinceStartup;

		// If the Tween has been completed
		if(accumulated_time >= 1){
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
