// Stand-in for the array-prefs helper (PlayerPrefsX): int arrays kept in PlayerPrefs under their own key, as a comma-separated string.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray (string key, int[] intArray)
	{
		string[] parts = new string[intArray.Length];
		for (int i = 0; i < intArray.Length; i++) {
			parts [i] = intArray [i].ToString (CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString (key, string.Join (",", parts));
		return true;
	}

	// A fresh array on every call; empty when the key is missing.
	public static int[] GetIntArray (string key)
	{
		string stored = PlayerPrefs.GetString (key);
		if (stored.Length == 0) {
			return new int[0];
		}
		string[] parts = stored.Split (',');
		int[] values = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			values [i] = int.Parse (parts [i], CultureInfo.InvariantCulture);
		}
		return values;
	}
}
