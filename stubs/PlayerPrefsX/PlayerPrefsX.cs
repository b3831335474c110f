// Stand-in for PlayerPrefsX (small replacement of the ArrayPrefs2 script): string arrays kept in one PlayerPrefs string.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX {
	// Format: the count, then for each item ";" + its length + ":" + the item, so any text survives.
	public static void SetStringArray(string key, string[] stringArray) {
		var sb = new StringBuilder();
		sb.Append(stringArray.Length);
		foreach (string s in stringArray) sb.Append(';').Append((s ?? "").Length).Append(':').Append(s);
		PlayerPrefs.SetString(key, sb.ToString());
	}

	// A missing key, or one not written by SetStringArray, gives an empty array.
	public static string[] GetStringArray(string key) {
		string data = PlayerPrefs.GetString(key) ?? "";
		int pos = data.IndexOf(';'), count;
		if (!int.TryParse(pos < 0 ? data : data.Substring(0, pos), out count) || count < 0) return new string[0];
		var items = new List<string>();
		while (pos >= 0 && pos < data.Length && data[pos] == ';') {
			int colon = data.IndexOf(':', pos), len;
			if (colon < 0 || !int.TryParse(data.Substring(pos + 1, colon - pos - 1), out len) || len < 0 || colon + 1 + len > data.Length) return new string[0];
			items.Add(data.Substring(colon + 1, len));
			pos = colon + 1 + len;
		}
		if (items.Count != count || (pos >= 0 && pos < data.Length)) return new string[0];
		return items.ToArray();
	}
}
