using UnityEngine;
using System;
using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Looks up texts in the LocalizationDescription of the current language and fills in
	/// replacement texts. A text refers to a replacement as "{name}". A replacement set with
	/// SetReplacementText stays until it is set again; one set with SetTempReplacementText is used
	/// by the next Get only, and wins over a lasting one of the same name.
	/// </summary>
	public static class LocalizationUtils
	{
		/// <summary>
		/// The PlayerPrefs key under which the chosen language outlives the session.
		/// </summary>
		private const string LANGUAGE_PREFS_KEY = "language";

		private static string currentLanguage;
		private static LocalizationDescription currentLocalizationDescription;

		private static Dictionary<string, string> replacementTexts = new Dictionary<string, string>();
		private static Dictionary<string, string> tempReplacementTexts = new Dictionary<string, string>();

		/// <summary>
		/// The language chosen before, even in an earlier session; when none was ever chosen, the
		/// first loaded LocalizationDescription's language.
		/// </summary>
		public static string GetCurrentLanguage()
		{
			if (currentLanguage == null)
			{
				if (PlayerPrefs.HasKey(LANGUAGE_PREFS_KEY))
				{
					currentLanguage = PlayerPrefs.GetString(LANGUAGE_PREFS_KEY);
				}
				else
				{
					LocalizationDescription firstDescription = DescriptionDatabase.FindDescription<LocalizationDescription>();
					if (firstDescription != null)
					{
						currentLanguage = firstDescription.langId;
					}
				}
			}
			return currentLanguage;
		}

		/// <summary>
		/// A language without a LocalizationDescription (such as the debug language "test") makes
		/// Get return the keys themselves.
		/// </summary>
		public static void SetCurrentLanguage(string langId)
		{
			currentLanguage = langId;
			PlayerPrefs.SetString(LANGUAGE_PREFS_KEY, langId);
			currentLocalizationDescription = FindLocalizationDescription(langId);
		}

		/// <summary>
		/// The first loaded LocalizationDescription that lists the device language code, either as
		/// it is (case ignored) or as the language of a regional code: "zh-CN" matches "zh".
		/// Returns null when none does.
		/// </summary>
		public static LocalizationDescription FindMatchingLocalizationDescriptionFromLangCode(string langCode)
		{
			foreach (LocalizationDescription description in DescriptionDatabase.FindDescriptions<LocalizationDescription>())
			{
				foreach (string code in description.langCodes)
				{
					if (string.Equals(langCode, code, StringComparison.OrdinalIgnoreCase)
					    || langCode.StartsWith(code + "-", StringComparison.OrdinalIgnoreCase))
					{
						return description;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The text of the key in the current language, or the key itself when the language has no
		/// such text, with the replacements filled in. The temporary replacements are used up
		/// either way.
		/// </summary>
		public static string Get(string key)
		{
			if (key == null)
			{
				return null;
			}

			if (currentLocalizationDescription == null)
			{
				currentLocalizationDescription = FindLocalizationDescription(GetCurrentLanguage());
			}

			string text;
			if (currentLocalizationDescription == null || !currentLocalizationDescription.texts.TryGetValue(key, out text))
			{
				text = key;
			}

			foreach (KeyValuePair<string, string> replacement in tempReplacementTexts)
			{
				text = text.Replace("{" + replacement.Key + "}", replacement.Value);
			}
			tempReplacementTexts.Clear();

			foreach (KeyValuePair<string, string> replacement in replacementTexts)
			{
				text = text.Replace("{" + replacement.Key + "}", replacement.Value);
			}

			return text;
		}

		public static void SetReplacementText(string name, string text)
		{
			replacementTexts[name] = text;
		}

		public static void SetTempReplacementText(string name, string text)
		{
			tempReplacementTexts[name] = text;
		}

		/// <summary>
		/// Called at quit. Every language is drawn with the fonts the scene assigns (MainController
		/// .fonts) and no font is swapped for a language, so there is nothing to restore.
		/// </summary>
		public static void ResetFonts()
		{
		}

		private static LocalizationDescription FindLocalizationDescription(string langId)
		{
			foreach (LocalizationDescription description in DescriptionDatabase.FindDescriptions<LocalizationDescription>())
			{
				if (description.langId == langId)
				{
					return description;
				}
			}
			return null;
		}
	}
}
