/*
 * Advances the language in app_configuration, which saves prefs, then starts successors.
 */
using UnityEngine;

public class NextLanguaje : PC_Action {

	public override void ExecutionInitialization () {
		app_configuration.NextLanguage ();
		ExecuteNextActions ();

	}
}
