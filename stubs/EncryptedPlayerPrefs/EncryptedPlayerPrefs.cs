// Stand-in for the third-party EncryptedPlayerPrefs script: integers kept through PlayerPrefs under
// keys of their own, apart from the game's plain keys. It does not encrypt.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	const string Prefix = "encrypted_";

	/// <summary>The original sets up its keys here; this replacement needs none.</summary>
	public static void Init() { }

	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(Prefix + key, value); }
	public static int GetInt(string key) { return GetInt(key, 0); }
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(Prefix + key, defaultValue); }
}
