/*
 * Starts successors only if every action in ActionsToSynch reports finished, which
 * ExecuteNextActions sets; an empty list counts as finished. The check runs once per execution and
 * does not wait.
 */
using UnityEngine;

public class SynchActions : PC_Action {

	public PC_Action[] ActionsToSynch;

	public override void ExecutionInitialization(){

		bool ready = false;

		Debug.LogError ("Launched");
		Debug.LogError (ActionsToSynch.Length);
		foreach (PC_Action pca in ActionsToSynch) {

			Debug.LogError (pca.GetStatus ());
		
			if (pca.GetStatus() != Type_PC_Action_Status.finished) {
				// ready is true when some action has not finished, which blocks the launch.
				ready = true;
				break;
			}
		}

		if (!ready) {
			ExecuteNextActions ();
		}
	}
}
