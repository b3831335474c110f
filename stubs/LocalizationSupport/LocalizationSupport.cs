// Stand-in for the LocalizationSupport asset (small replacement): strings read from "<Folder>/<Language>.txt", one key=value a line.
using System;
using System.IO;

public static class LocalizationSupport {
	// Settings: the folder of the strings files and the current language.
	public static string Folder, Language;
	static LocalizationSupport() { Reset(); }
	internal static void Reset() { Folder = Path.Combine(AppContext.BaseDirectory, "Localization"); Language = "English"; }

	// The value of the key's first line in the current language's file; the key itself when absent.
	public static string GetString(string key) {
		string file = Path.Combine(Folder, Language + ".txt");
		if (!File.Exists(file)) return key;
		foreach (string line in File.ReadLines(file)) {
			int eq = line.IndexOf('=');
			if (eq > 0 && line.Substring(0, eq).Trim() == key) return line.Substring(eq + 1).Trim();
		}
		return key;
	}
}
