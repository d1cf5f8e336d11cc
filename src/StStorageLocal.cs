/*
 * Wraps PlayerPrefs strings so that values are encrypted on write, saved at once, and decrypted on
 * read.
 */
using UnityEngine;

public class StStorageLocal
{


    public static void put(string key, string value)
	{
        PlayerPrefs.SetString(key, Security.Encrypt(value));
        PlayerPrefs.Save();
	}

	public static string get(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		if (!string.IsNullOrEmpty(stored))
		{
			return Security.Decrypt(stored);
		}

		// A missing key gives an empty string, which is returned without decrypting.
		return stored;
	}

    public static bool exist(string key)
	{
        return (PlayerPrefs.HasKey(key));
	}
}
