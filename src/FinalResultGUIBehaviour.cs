using UnityEngine;

/// <summary>
/// End-of-match panel. Rematch plays the same game again: like the pause menu's exits it resets
/// timeScale and stores the time played, then loads the current scene anew.
/// </summary>
public class FinalResultGUIBehaviour : MonoBehaviour {

	public void Rematch () {
		Time.timeScale = 1.0f;
		Spend_Time.UpdateGameTime();
		Application.LoadLevel(Application.loadedLevelName);
	}
}
