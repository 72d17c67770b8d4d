/*
 * Tracks a per-character unlock count in encrypted player prefs, keyed by the index as a string,
 * with an in-memory copy of 32 counts. Unlocking adds one to both; locking subtracts one, never
 * below zero. CheckCharactersAvailable reloads the copy, while CheckCharacterAvailable reads prefs
 * directly.
 */
using UnityEngine;

public static class UpdateCharStatus {

		//This is to control if a new character was obtained.
	private static int[] character_status = new int[32];
	public static void UnlockCharacter(int index) { 
		EncryptedPlayerPrefs.SetInt (index.ToString (), EncryptedPlayerPrefs.GetInt (index.ToString ()) + 1);
		character_status [index]++;
	}

	public static void LockCharacter(int index) { 
		EncryptedPlayerPrefs.SetInt (index.ToString (), Mathf.Max (0, EncryptedPlayerPrefs.GetInt (index.ToString ()) - 1));
		if (character_status [index] >= 1) {
			character_status [index]--;
		}
	}

	public static void CheckCharactersAvailable() {

		for (int i = 0; i < character_status.Length; i++) {
			character_status [i] = EncryptedPlayerPrefs.GetInt (i.ToString (), 0);
		}
	}

	public static int CheckCharacterAvailable(int index) { 
		return EncryptedPlayerPrefs.GetInt (index.ToString (), 0);
	}
}
