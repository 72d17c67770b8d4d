/*
 * Stores language_index as the language, saving prefs, then starts successors.
 */
using UnityEngine;

public class SetLanguage : PC_Action {

	public int language_index;

	public override void ExecutionInitialization(){
		app_configuration.SetLanguage (language_index);
		ExecuteNextActions ();
	}
}
