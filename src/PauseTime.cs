/*
 * Sets Time.timeScale to 0 when executed and starts no successors.
 */
using UnityEngine;

public class PauseTime : PC_Action {

	public override void ExecutionInitialization (){
		Time.timeScale = 0;
	}

}
