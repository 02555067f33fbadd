// Stand-in for the EncryptedPlayerPrefs helper: same calls, values kept in plain PlayerPrefs (no cipher).
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
	public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
}
