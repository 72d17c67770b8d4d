/*
 * On initialization, stores the chosen camera and game modes in GameOptions before loading the
 * named level.
 */
using UnityEngine;

public class ConfigureAndLoadScene : PC_Action {

	public string level_name;

	public Type_Camera type_camera;
	public Type_Mode type_mode;

	public override void ExecutionInitialization ()
	{
		GameOptions.SetCameraMode (this.type_camera);
		GameOptions.SetGameMode (this.type_mode);
		Application.LoadLevel(level_name);
	}
}
