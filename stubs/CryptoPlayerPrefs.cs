// Stand-in for CryptoPlayerPrefs: keeps an int in PlayerPrefs under a scrambled key, the value
// scrambled by that key.
using UnityEngine;

public static class CryptoPlayerPrefs {
	public static int GetInt (string key) {
		string stored = StoredKey(key);
		return PlayerPrefs.HasKey(stored) ? PlayerPrefs.GetInt(stored) ^ Hash(key) : 0;
	}
	public static void SetInt (string key, int value) { PlayerPrefs.SetInt(StoredKey(key), value ^ Hash(key)); }

	static string StoredKey (string key) { return Hash("key:" + key).ToString("x8"); }

	/// <summary>FNV-1a: the same in every run, unlike string.GetHashCode.</summary>
	static int Hash (string text) {
		uint hash = 2166136261;
		foreach (char c in text) hash = (hash ^ c) * 16777619;
		return (int)hash;
	}
}
