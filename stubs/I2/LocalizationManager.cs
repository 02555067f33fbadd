// Stand-in for the I2 Localization plug-in: LocalizationManager, reading its terms from Resources/I2Languages.csv.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		const string PrefKey = "I2 Language";
		static string[] languages;
		static Dictionary<string, string[]> terms;

		// Kept in PlayerPrefs, so it survives a restart and a cleared save starts in English.
		public static string CurrentLanguage
		{
			get
			{
				string lang = PlayerPrefs.GetString(PrefKey);
				return HasLanguage(lang) ? lang : "English";
			}
			set
			{
				PlayerPrefs.SetString(PrefKey, value);
				Localize.LocalizeAll();
			}
		}

		public static bool HasLanguage(string language)
		{
			Load();
			return Array.IndexOf(languages, language) >= 0;
		}

		// The term's text in the current language, or null when the source lacks it.
		public static string GetTermTranslation(string term)
		{
			Load();
			string[] row;
			if (term == null || !terms.TryGetValue(term, out row)) return null;
			int col = Array.IndexOf(languages, CurrentLanguage) + 1;
			return col < row.Length ? row[col] : null;
		}

		// Header "Key,<language>,...", then one term a line; plain commas, no quoting.
		static void Load()
		{
			if (terms != null) return;
			string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv"));
			string[] header = lines[0].Split(',');
			languages = new string[header.Length - 1];
			Array.Copy(header, 1, languages, 0, languages.Length);
			terms = new Dictionary<string, string[]>();
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i].Trim() == "") continue;
				string[] row = lines[i].Split(',');
				terms[row[0]] = row;
			}
		}
	}
}
