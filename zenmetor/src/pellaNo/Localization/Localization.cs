/*
 * Holds serializable localization data: language descriptions, fonts paired with language codes,
 * and per-font-type font lists. LocalizedFontType.GetFont looks up a language's font and gives it
 * the type's size, falling back to the built-in Arial font on a miss. CheckForLanguage adds a
 * missing language to the list by copying the base language's font, or Arial, so later GetFont
 * calls find it. SupportedLanguages looks languages up case-insensitively by code, alternate code,
 * name or native name. Only the by-code lookup also accepts partial codes and falls back to the
 * first entry.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

namespace pellaNo.Localization
{
	/// <summary>
	/// Info about a language
	/// </summary>
	[Serializable] public class LanguageInfo
	{
		public string LanguageCode = string.Empty;
		public string AltLanguageCode = string.Empty;

		public string Name = string.Empty;

		public string NativeName = string.Empty;

		public bool IsRightLeft = false;
		public bool IsPrimaryLanguage = false;
	}
	
	/// <summary>
	/// A individual font.
	/// </summary>
	[Serializable] public class LocalizedFont
	{
		public string LanguageCode;
		
		public Font LocFont;
		/// <summary>
		/// Not serialized; GetFont and CheckForLanguage overwrite it with the owning type's
		/// FontSize.
		/// </summary>
		[NonSerialized]
		public int FontSize = 14;
	}
	
	/// <summary>
	/// Contains all localized fonts for a given font type.
	/// </summary>
	[Serializable] public class LocalizedFontType
	{
		public string FontTypeName = string.Empty;
		
		/// <summary>
		/// Copied onto every font this type returns, so all languages of one font type share a
		/// size.
		/// </summary>
		public int FontSize = 14;
		public List<LocalizedFont> FontList = new List<LocalizedFont>();
		
		/// <summary>
		/// Gets the font by languagecode.
		/// </summary>
		/// <returns>The font by languagecode.</returns>
		/// <param name="languageCode">Language code.</param>
		public LocalizedFont GetFont(string languageCode)
		{
			LocalizedFont locFont = null;
			for (int i = 0; i < FontList.Count; i++)
			{
				// CompareTo is case-sensitive, so "EN" does not match "en" here, unlike the
				// SupportedLanguages lookups, which lowercase both sides.
				if (FontList[i].LanguageCode.CompareTo(languageCode) == 0)
				{
					locFont = FontList[i];
					// This writes onto the stored list entry itself, not onto a copy.
					locFont.FontSize = FontSize;
					break;
				}
			}
			
			if (locFont == null)
			{
				gtLogger.LogError("managers", 
				          "Failed to find font for type \"{0}\" and \"{1}\", falling back to Arial.ttf", 
				          FontTypeName, 
				          languageCode);
				
				// The fallback is not added to FontList, so each miss for this code builds a new
				// object and logs again; CheckForLanguage is what stores an entry.
				locFont = new LocalizedFont();
				locFont.LocFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
				locFont.LanguageCode = languageCode;
				locFont.FontSize = FontSize;
			}
			
			return locFont;
		}
		
		/// <summary>
		/// Ensures FontList has an entry for languageCode, so a later GetFont for that code finds
		/// it instead of using Arial. A null or empty code changes nothing.
		/// </summary>
		public void CheckForLanguage(string languageCode)
		{
			if (string.IsNullOrEmpty(languageCode))
			{
				return;
			}
			
			LocalizedFont locFont = null;
			for (int i = 0; i < FontList.Count; i++)
			{
				if (FontList[i].LanguageCode.CompareTo(languageCode) == 0)
				{
					locFont = FontList[i];
					break;
				}
			}
			
			if (locFont == null)
			{
				// When no base code is available, this step is skipped and the Arial fallback
				// below is used.
				string codeToUse = gtLocalizationManager.Instance.GetBaseLanguageCode();
				if (codeToUse != null)
				{
					gtLogger.LogError("managers", 
							  "Failed to find font for type \"{0}\" and \"{1}\", falling back to base language.", 
							  FontTypeName, 
							  languageCode);
					
					for (int i = 0; i < FontList.Count; i++)
					{
						if (FontList[i].LanguageCode.CompareTo(codeToUse) == 0)
						{
							// The new entry shares the base language's Font object but gets the
							// requested code and size below, so it is stored under the new
							// language.
							locFont = new LocalizedFont();
							locFont.LocFont = FontList[i].LocFont;
							break;
						}
					}
				}
				
				// Reached when there is no base code or the base language has no entry of its own.
				if (locFont == null)
				{
					gtLogger.LogError("managers", 
									  "Failed to find font for type \"{0}\" and \"{1}\", falling back to Arial.ttf", 
									  FontTypeName, 
									  languageCode);
					locFont = new LocalizedFont();
					locFont.LocFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
				}
				
				locFont.LanguageCode = languageCode;
				locFont.FontSize = FontSize;
				
				// Once added, repeat calls for this code find the entry and neither log nor add
				// again.
				FontList.Add(locFont);
			}
		}
	}
	
	/// <summary>
	/// Defines list of supported languages for the game
	/// </summary>
	[Serializable] public class SupportedLanguages
	{
		public string PrimaryLanguage = string.Empty;
		public List<LanguageInfo> languages = new List<LanguageInfo>();
		
		/// <summary>
		/// Finds the LanguageInfo by Language Code.
		/// </summary>
		/// <returns>The language by code.</returns>
		/// <param name="languageCode">Language code.</param>
		public LanguageInfo FindLanguageByCode(string languageCode = "en")
		{
			// Entries are tested one at a time, each by exact code, alternate code, then partial
			// code, so an earlier entry's partial match beats a later entry's exact match. With
			// entries "en" then "en-us", the input "en-us" returns "en".
			languageCode = languageCode.ToLower();
			for (int i = 0; i < languages.Count; ++i)
			{
				if (languages[i].LanguageCode.ToLower().CompareTo(languageCode) == 0)
				{
					return languages[i];
				}
				//check alt codes..
				if (!string.IsNullOrEmpty(languages[i].AltLanguageCode) && 
					languages[i].AltLanguageCode.ToLower().CompareTo(languageCode) == 0)
				{
					return languages[i];
				}
				
				// Input longer than the entry: "en-us" contains "en-", so it matches the entry
				// "en".
				if (languageCode.Contains(languages[i].LanguageCode + "-"))
				{
					return languages[i];
				}
				
				// Entry longer than the input: the input "pt" matches an entry "pt-br", because
				// the entry contains "pt-".
				if (languages[i].LanguageCode.Contains(languageCode + "-"))
				{
					return languages[i];
				}
			}
			
			// With no match, the first entry is returned, so null comes back only for an empty
			// list.
			if (languages.Count > 0)
			{
				return languages[0];
			}
			
			return null;
		}

        /// <summary>
        /// Finds the LanguageInfo by Language Code.
        /// </summary>
        /// <returns>The language by code.</returns>
        /// <param name="languageCode">Language code.</param>
        public int FindLanguageIndexByCode(string languageCode = "en")
        {
            // Unlike FindLanguageByCode, this accepts only exact code or alternate code matches
            // and has no first-entry fallback.
            languageCode = languageCode.ToLower();
            for (int i = 0; i < languages.Count; ++i)
            {
                if (languages[i].LanguageCode.ToLower().CompareTo(languageCode) == 0)
                {
                    return i;
                }
                //check alt codes..
                if (!string.IsNullOrEmpty(languages[i].AltLanguageCode) &&
                    languages[i].AltLanguageCode.ToLower().CompareTo(languageCode) == 0)
                {
                    return i;
                }
            }

            return -1;
        }
		
		/// <summary>
		/// Finds the language by name.
		/// </summary>
		/// <returns>The language by name.</returns>
		/// <param name="name">Name.</param>
		public LanguageInfo FindLanguageByName(string name = "English")
		{
			// Matching ignores case; null is returned when no name matches.
			name = name.ToLower();
			for (int i = 0; i < languages.Count; ++i)
			{
				if (languages[i].Name.ToLower().CompareTo(name) == 0)
				{
					return languages[i];
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Finds the language by native name.
		/// </summary>
		/// <returns>The language by native name.</returns>
		/// <param name="name">Name.</param>
		public LanguageInfo FindLanguageByNativeName(string name = "English")
		{
			name = name.ToLower();
			for (int i = 0; i < languages.Count; ++i)
			{
				if (languages[i].NativeName.ToLower().CompareTo(name) == 0)
				{
					return languages[i];
				}
			}
			
			return null;
		}
	}
}
