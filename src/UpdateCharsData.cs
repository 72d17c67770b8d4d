/*
 * On Awake, initializes encrypted prefs, then loads character counts into the static copy.
 */
using UnityEngine;

public class UpdateCharsData : MonoBehaviour {

	bool updated;

	void Awake() {
		if (!updated) {
			EncryptedPlayerPrefs.Init ();
			UpdateCharStatus.CheckCharactersAvailable();
			updated = true;
		}
	}
}
