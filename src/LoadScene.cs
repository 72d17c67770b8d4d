/*
 * Loads the scene named level_name; successors are never started.
 */
using UnityEngine;

public class LoadScene : PC_Action {

	public string level_name;

	public override void ExecutionInitialization(){
		Application.LoadLevel (level_name);
	}
}
