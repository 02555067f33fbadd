// Stand-in for the NGUI interface library: NGUITools and Localization (NGUI's own dictionary, never loaded here).
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public static class Localization
{
	// Null: no NGUI dictionary is loaded (the game's texts come from I2).
	public static string[] knownLanguages { get { return null; } }
	public static string language = "English";
}
