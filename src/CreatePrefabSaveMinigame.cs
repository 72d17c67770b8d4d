/*
 * Records in GameOptions which minigame to load, then runs the following actions.
 */
using UnityEngine;

public class CreatePrefabSaveMinigame : PC_Action {

	public Type_Game_To_Load game_to_load;

	public override void ExecutionInitialization(){

		GameOptions.GameToLoad(game_to_load);

		ExecuteNextActions();
	}
}
