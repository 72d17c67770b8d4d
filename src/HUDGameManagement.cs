/*
 * Relays in-game HUD events. Button presses go to the pause panel or the final-result panel, and
 * button sounds play by index. Awake also hooks Unity's log stream, so one specific network error
 * message automatically starts a rematch through the same path as the rematch button.
 */
using UnityEngine;

public class HUDGameManagement : MonoBehaviour {

	public 	AudioClip[] buttonSounds;
	public 	AudioSource audioSourceSFX;
	public 	PauseGUIBehaviour pauseGUIBehaviour;
	public	FinalResultGUIBehaviour finalResultGUIBehaviour;



	#region BASIC_BEHAVIOUR
	void Awake(){
		// After this call, every message Unity logs reaches LogCallback.
		Application.RegisterLogCallback(new Application.LogCallback(LogCallback));
	}
	
	public void PlaySound(int idx){
		// idx must be a valid index into buttonSounds.
		audioSourceSFX.PlayOneShot(buttonSounds[idx]);
	}
	#endregion



	void LogCallback (string condition, string stackTrace, LogType type) {
        // Only Error-type messages that begin with this exact text (ordinal comparison) trigger a
        // rematch; all other log entries are ignored.
        if (type == LogType.Error && condition.StartsWith("Receiving NAT punchthrough attempt from target", System.StringComparison.Ordinal))
        {
			RematchGame();
		}
	}



	#region PUBLIC_FUNCTIONS
	public void MainMenu () {
		pauseGUIBehaviour.MainMenu();
	}
	
	public void SelectCharacter () {
		pauseGUIBehaviour.SelectCharacter();
	}
	
	public void PauseGame () {
		pauseGUIBehaviour.PauseGame();
	}
	
	public void RestartGame () {
		pauseGUIBehaviour.RestartGame();
	}

	public void RematchGame () {
		finalResultGUIBehaviour.Rematch();
	}
	#endregion
}
