// Stand-in for NGUI's Localization: keys from a "Localization" CSV in Resources (first line "KEY,Korean,English,..."), else the key.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string[]> mDictionary;
	static List<string> mLanguages = new List<string>();
	static string mLanguage;

	// The chosen language column; by default the first one in the file
	public static string language
	{
		get
		{
			Load();
			return mLanguage;
		}
		set
		{
			Load();
			// An empty choice falls back to the default, as in NGUI
			mLanguage = string.IsNullOrEmpty(value) ? (mLanguages.Count > 0 ? mLanguages[0] : "English") : value;
		}
	}

	// Text of the key in the current language, or the key itself when it has none
	public static string Get(string key)
	{
		Load();
		string[] row;
		int col = mLanguages.IndexOf(mLanguage);
		if (key != null && col >= 0 && mDictionary.TryGetValue(key, out row) && col < row.Length && row[col] != "") return row[col];
		return key;
	}

	static void Load()
	{
		if (mDictionary != null) return;
		mDictionary = new Dictionary<string, string[]>();
		TextAsset asset = Resources.Load<TextAsset>("Localization");
		List<List<string>> rows = asset != null ? ReadCsv(asset.text) : new List<List<string>>();
		for (int i = 0; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			if (row.Count == 0 || row[0] == "") continue;
			if (i == 0) mLanguages = row.GetRange(1, row.Count - 1);
			else mDictionary[row[0]] = row.GetRange(1, row.Count - 1).ToArray();
		}
		if (mLanguage == null) mLanguage = mLanguages.Count > 0 ? mLanguages[0] : "English";
	}

	// CSV with quoted fields ("" is a quote; commas and line breaks allowed inside quotes)
	static List<List<string>> ReadCsv(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"') field.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') field.Append(text[++i]);
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',')
			{
				row.Add(field.ToString());
				field.Clear();
			}
			else if (c == '\n')
			{
				row.Add(field.ToString().TrimEnd('\r'));
				field.Clear();
				rows.Add(row);
				row = new List<string>();
			}
			else field.Append(c);
		}
		if (field.Length > 0 || row.Count > 0)
		{
			row.Add(field.ToString().TrimEnd('\r'));
			rows.Add(row);
		}
		return rows;
	}
}
