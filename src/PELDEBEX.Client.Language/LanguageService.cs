using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PELDEBEX.Client.Language
{
	public static class LanguageService
	{
		private static Dictionary<string, string> texts;

		public static event LanguageChangedDlg LanguageChanged;

		static LanguageService()
		{
			string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			// Falls back to the en table when no table exists for the UI language.
			SetLanguage(File.Exists(TablePath(language)) ? language : "en");
		}

		public static string GetString(string key)
		{
			return texts.TryGetValue(key, out string text) ? text : key;
		}

		public static void SetLanguage(string language)
		{
			// Each line splits at the first '=' only, so values may contain '='; lines without '='
			// are skipped, and a repeated key throws.
			texts = File.ReadLines(TablePath(language))
				.Select(line => line.Split(new[] { '=' }, 2))
				.Where(pair => pair.Length == 2)
				.ToDictionary(pair => pair[0], pair => pair[1]);
			// Raised on the calling thread with a null sender.
			LanguageChanged?.Invoke(null, language);
		}

		private static string TablePath(string language)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", language + ".txt");
		}
	}
}
