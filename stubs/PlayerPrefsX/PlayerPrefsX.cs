// PlayerPrefsX replacement (not the package's code): int and string arrays kept in PlayerPrefs, one
// string a key: the count, then each item, split by the unit separator U+001F.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	const char Separator = '\u001f';

	public static bool SetStringArray(string key, string[] array)
	{
		PlayerPrefs.SetString(key, array.Length + string.Concat(array.Select(s => Separator + s)));
		return true;
	}

	/// <summary>Empty when the key is missing.</summary>
	public static string[] GetStringArray(string key)
	{
		return PlayerPrefs.GetString(key).Split(Separator).Skip(1).ToArray();
	}

	/// <summary>defaultSize items of defaultValue when the key is missing.</summary>
	public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
	{
		return PlayerPrefs.HasKey(key) ? GetStringArray(key) : Enumerable.Repeat(defaultValue, defaultSize).ToArray();
	}

	public static bool SetIntArray(string key, int[] array)
	{
		return SetStringArray(key, array.Select(i => i.ToString()).ToArray());
	}

	public static int[] GetIntArray(string key)
	{
		return GetStringArray(key).Select(int.Parse).ToArray();
	}

	/// <summary>defaultSize items of defaultValue when the key is missing.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		return PlayerPrefs.HasKey(key) ? GetIntArray(key) : Enumerable.Repeat(defaultValue, defaultSize).ToArray();
	}
}
