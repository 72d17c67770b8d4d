/*
 * Controls the pause panel. Pausing shows the panel, locks the pause button and freezes time;
 * RestartGame undoes all three. MainMenu and SelectCharacter restore time, update the tracked game
 * time, record which menu InitGUI should open, then reload the "main" scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseGUIBehaviour : MonoBehaviour {
    
	public Button button_Pause;

	public void MainMenu () {
		// Time.timeScale survives scene loads, so it is restored first; otherwise the menu would
		// open frozen after a pause.
		Time.timeScale = 1.0f;
		Spend_Time.UpdateGameTime();
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.start);
		Application.LoadLevel("main");
	}

	public void PauseGame(){
		button_Pause.interactable = false;
		this.gameObject.SetActive(true);
		// A timeScale of 0 stops Time.deltaTime-driven updates until RestartGame sets it back to
		// 1.
		Time.timeScale = 0;
	}

	public void RestartGame(){
		button_Pause.interactable = true;
		this.gameObject.SetActive(false);
		Time.timeScale = 1.0f;
	}

	public void SelectCharacter () {
		Time.timeScale = 1.0f;
		Spend_Time.UpdateGameTime();
		GameOptions.SetMenuToShowOnInit(Type_Menu_To_Load.characters);
		Application.LoadLevel("main");
	}
}
