/*
 * Saves the chosen camera mode to GameOptions, then runs the following actions.
 */
using UnityEngine;

public class CreatEPrefabSaveGameModeAR : PC_Action {


	public Type_Camera type_camera;

	public override void ExecutionInitialization(){

		GameOptions.SetCameraMode(type_camera);

		ExecuteNextActions();
	}

}
