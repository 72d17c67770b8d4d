/*
 * Saves the chosen game mode to GameOptions, spawns the next screen prefab, then continues with
 * the following actions.
 */
using UnityEngine;

public class CreatePrefabSaveGameModeRival : PC_Action {

	public Type_Mode type_mode;
    public GameObject next_screen;
	public GameObject destroy_screen;

	public override void ExecutionInitialization(){

		GameOptions.SetGameMode(type_mode);

		Instantiate(next_screen);

		ExecuteNextActions();
	}

}
