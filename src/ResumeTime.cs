/*
 * Sets Time.timeScale back to 1 when executed and starts no successors.
 */
using UnityEngine;

public class ResumeTime : PC_Action {

	public override void ExecutionInitialization(){
		Time.timeScale = 1;
	}
}
