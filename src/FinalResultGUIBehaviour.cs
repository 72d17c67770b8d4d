using UnityEngine;

/// <summary>
/// End-of-match panel. Rematch plays the same game again: like the pause menu's exits it resets
/// timeScale, then loads the current scene anew. The match end has already stored the time played.
/// </summary>
public class FinalResultGUIBehaviour : MonoBehaviour {

	public void Rematch () {
		Time.timeScale = 1.0f;
		Application.LoadLevel(Application.loadedLevelName);
	}
}
