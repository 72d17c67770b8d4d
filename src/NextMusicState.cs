/*
 * Starts successors first, then toggles the saved sound state in app_configuration.
 */
using UnityEngine;

public class NextMusicState : PC_Action {

	public override void ExecutionInitialization () {
		ExecuteNextActions ();
		app_configuration.NextSoundState ();

	}
}
