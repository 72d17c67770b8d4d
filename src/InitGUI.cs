/*
 * Decides on scene start which main-menu state to show, based on the menu type that GameOptions
 * recorded before the scene loaded, for example by PauseGUIBehaviour. The start and characters
 * cases skip the welcome panel and apply music settings at once. The characters case also opens
 * selector prefab 1. The characters_collection case plays the intro clip first.
 */
using UnityEngine;

public class InitGUI : MonoBehaviour {

	public HUDManagement hudmanagement;


	void Start () {

		// Menu types not listed here leave every panel as the scene sets it.
		switch(GameOptions.GetMenuToShowOnInit()){
	
		case Type_Menu_To_Load.start:hudmanagement.userSettings.panel_Welcome.gameObject.SetActive(false);
									 hudmanagement.userSettings.panel_Main.gameObject.SetActive(true);
									 hudmanagement.gameSettings.Init();
									break;

		case Type_Menu_To_Load.characters:
									 hudmanagement.userSettings.panel_Welcome.gameObject.SetActive(false);
									 hudmanagement.userSettings.panel_Main.gameObject.SetActive(true);
									 hudmanagement.CreateCharSelPanel(1);
									 hudmanagement.gameSettings.Init();
			break;

		case Type_Menu_To_Load.characters_collection:
			// Music settings are applied only after the intro clip has had time to finish.
			AudioHandler.PlaySound(Type_Audio.fxs,hudmanagement.gameSettings.introClip, false);
			// Invoke finds the method by name, so renaming GameSettingsBehaviour.Init breaks this
			// delay.
			hudmanagement.gameSettings.Invoke("Init",hudmanagement.gameSettings.introClip.length);
			break;
		}
	}

	
}
