/*
 * Sets Time.timeScale to time_scale, then starts successors at once.
 */
using UnityEngine;

public class SetTime : PC_Action {

	public float time_scale;

	public override void ExecutionInitialization(){
		Time.timeScale = time_scale;
		ExecuteNextActions ();
	}
}
