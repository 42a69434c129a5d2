// Stand-in for NGUI's Localization: reads the CSV text asset "Localization" (first row KEY,<languages>)
// and answers each key in the current language.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	private static string[] mLanguages;
	private static Dictionary<string, string[]> mDictionary;
	private static string mLanguage = "English";

	public static string[] knownLanguages
	{
		get
		{
			load();
			return mLanguages;
		}
	}

	public static string language
	{
		get { return mLanguage; }
		set { mLanguage = value; }
	}

	/// <summary>
	/// The current language's text, or the key itself when the key or its text is missing.
	/// </summary>
	public static string Get(string key)
	{
		load();
		int column = System.Array.IndexOf(mLanguages, mLanguage) + 1;
		string[] row;
		if (column > 0 && mDictionary.TryGetValue(key, out row) && column < row.Length && row[column] != string.Empty)
		{
			return row[column];
		}
		return key;
	}

	private static void load()
	{
		if (mDictionary != null)
		{
			return;
		}
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		List<string[]> rows = parseCsv(asset.text);
		mLanguages = new string[rows[0].Length - 1];
		System.Array.Copy(rows[0], 1, mLanguages, 0, mLanguages.Length);
		mDictionary = new Dictionary<string, string[]>();
		for (int i = 1; i < rows.Count; i++)
		{
			mDictionary[rows[i][0]] = rows[i];
		}
	}

	// Fields are split by commas; a quoted field may hold commas, line breaks and "" for a quote.
	private static List<string[]> parseCsv(string text)
	{
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i <= text.Length; i++)
		{
			char c = i < text.Length ? text[i] : '\n';
			if (quoted)
			{
				if (c != '"')
				{
					field.Append(c);
				}
				else if (i + 1 < text.Length && text[i + 1] == '"')
				{
					field.Append('"');
					i++;
				}
				else
				{
					quoted = false;
				}
			}
			else if (c == '"')
			{
				quoted = true;
			}
			else if (c == ',' || c == '\n')
			{
				fields.Add(field.ToString());
				field.Length = 0;
				if (c == '\n')
				{
					if (fields.Count > 1 || fields[0] != string.Empty)
					{
						rows.Add(fields.ToArray());
					}
					fields.Clear();
				}
			}
			else if (c != '\r')
			{
				field.Append(c);
			}
		}
		return rows;
	}
}
