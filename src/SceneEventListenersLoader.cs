using UnityEngine;

public class SceneEventListenersLoader : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Static lists survive scene loads, so this clears listeners left from a previous scene.
		SceneEventListeners.Init ();
	}
}
