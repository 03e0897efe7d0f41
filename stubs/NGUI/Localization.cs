// Stand-in for NGUI's Localization: Get returns the key's text in the current language, or the key itself when
// no table holds it. Setting language loads the table from Resources: "Localization" (CSV, first row
// "KEY,<language>,...", one column per language) or, failing that, a TextAsset named after the language
// ("key = value" lines).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	static string mLanguage;

	public static string language
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			Load(value);
		}
	}

	/// <summary>The key's text, or the key when no loaded table has it.</summary>
	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(key)) return key;
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}

	static void Load(string lang)
	{
		mDictionary = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(lang)) return;

		TextAsset csv = Resources.Load<TextAsset>("Localization");
		if (csv != null && LoadCsv(csv.text, lang)) return;

		TextAsset table = Resources.Load<TextAsset>(lang);
		if (table != null) LoadPairs(table.text);
	}

	// "key = value" lines; '//' starts a comment line; "\n" in a value is a line break.
	static void LoadPairs(string text)
	{
		foreach (string raw in text.Replace("\r", "").Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq <= 0) continue;
			string key = line.Substring(0, eq).Trim();
			string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			mDictionary[key] = val;
		}
	}

	// CSV with a header row; returns false when the language has no column.
	static bool LoadCsv(string text, string lang)
	{
		List<List<string>> rows = ParseCsv(text);
		if (rows.Count == 0) return false;
		int col = rows[0].IndexOf(lang);
		if (col < 1) return false;
		for (int i = 1; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			if (row.Count == 0 || string.IsNullOrEmpty(row[0])) continue;
			mDictionary[row[0]] = col < row.Count ? row[col].Replace("\\n", "\n") : "";
		}
		return true;
	}

	// Fields split by commas; a quoted field may hold commas, line breaks and doubled quotes.
	static List<List<string>> ParseCsv(string text)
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
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
					else quoted = false;
				}
				else field.Append(c);
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { row.Add(field.ToString()); field.Length = 0; }
			else if (c == '\r') { }
			else if (c == '\n')
			{
				row.Add(field.ToString()); field.Length = 0;
				rows.Add(row); row = new List<string>();
			}
			else field.Append(c);
		}
		if (field.Length > 0 || row.Count > 0)
		{
			row.Add(field.ToString());
			rows.Add(row);
		}
		return rows;
	}
}
