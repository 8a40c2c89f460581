// Stand-in for NGUI's Localization (plain, working): the languages are the header columns of Resources "Localization" (a CSV "KEY,English,...").
using System;
using UnityEngine;

public static class Localization
{
	public static string[] knownLanguages
	{
		get
		{
			TextAsset csv = Resources.Load<TextAsset>("Localization");
			if (csv == null) return null;
			string[] cols = csv.text.Split('\n')[0].Trim().Split(',');
			if (cols.Length < 2) return null;
			string[] langs = new string[cols.Length - 1];
			for (int i = 1; i < cols.Length; i++) langs[i - 1] = cols[i].Trim();
			return langs;
		}
	}

	// The chosen language is kept in PlayerPrefs "Language"; the first known language by default.
	public static string language
	{
		get
		{
			string[] langs = knownLanguages;
			if (langs == null) return null;
			string saved = PlayerPrefs.GetString("Language", langs[0]);
			return Array.IndexOf(langs, saved) >= 0 ? saved : langs[0];
		}
		set
		{
			string[] langs = knownLanguages;
			if (langs != null && Array.IndexOf(langs, value) >= 0) PlayerPrefs.SetString("Language", value);
		}
	}
}
