/*
 * Keeps a map from each language's native display name to its culture name. The map is built once
 * at construction from English plus every satellite resource folder found among the subdirectories
 * of the current working directory. The selected language is stored in the CURRENT_CULTURE
 * application setting. Reads translate that culture back to a display name, and SetLanguage
 * translates a display name to a culture and saves it only when it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.IO;

namespace eXactScanning
{
    class LanguageModel
    {
        /// <summary>
        /// Keys are native display names such as "English" and values are culture names such as
        /// "en"; Add refuses duplicate keys.
        /// </summary>
        private readonly Dictionary<string, string> _supportedLanguageToCultureMap = new Dictionary<string, string>();

        internal LanguageModel()
        {
            InitializeSupportedLanguages();
        }

        public string GetSelectedLanguage()
        {
            var currentCulture = Properties.Settings.Default.CURRENT_CULTURE;
            // Reverse lookup by value, with an exact, case-sensitive match against the stored
            // setting; an empty string is returned when the stored culture isn't in the map.
            if (_supportedLanguageToCultureMap.Any(supported => supported.Value.Equals(currentCulture)))
            {
                return _supportedLanguageToCultureMap.FirstOrDefault(supported => supported.Value.Equals(currentCulture)).Key;
            }
            return "";
        }

        public string GetSelectedCulture()
        {
            var nativeLanguageName = GetSelectedLanguage();
            return _supportedLanguageToCultureMap[nativeLanguageName];
        }

        public IEnumerable<string> GetSupportedLanguages()
        {
            return _supportedLanguageToCultureMap.Keys.ToList();
        }

        public bool SetLanguage(string languageDisplayName)
        {
            string originalCulture = Properties.Settings.Default.CURRENT_CULTURE;
            var newCulture = GetCultureForDisplayName(languageDisplayName);

            // The comparison is exact and case-sensitive; an unknown display name has already
            // thrown ApplicationException in GetCultureForDisplayName before this point.
            if (originalCulture.Equals(newCulture))
            {
                return false;
            }

            Properties.Settings.Default.CURRENT_CULTURE = newCulture;
            Properties.Settings.Default.Save();

            return true;
        }

        public static CultureInfo GetUserDefaultCulture()
        {
            // Reads CultureInfo's non-public static UserDefaultCulture property through
            // reflection, so it depends on an internal member of the runtime rather than on the
            // public API.
            return typeof(CultureInfo).GetProperty("UserDefaultCulture", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetProperty).GetValue(null, null) as CultureInfo;
        }

        /// <summary>
        /// Returns true if the culture name passed in is equivalent to Chinese with simplified characters
        /// </summary>
        /// <param name="nativeCulture">Native version of the culture as it would appear in the name lookup table</param>
        public static bool IsChineseSimplifiedCulture(string nativeCulture)
        {
            // The comparison goes through EqualsIgnoreCase, so e.g. "ZH-hans" also counts as
            // simplified.
            return nativeCulture.EqualsIgnoreCase("zh-CN") ||
                   nativeCulture.EqualsIgnoreCase("zh-CHS") ||
                   nativeCulture.EqualsIgnoreCase("zh-Hans") ||
                   nativeCulture.EqualsIgnoreCase("zh-SG");
        }

        /// <summary>
        /// Returns true if the culture name passed in is equivalent to Chinese with traditional characters
        /// </summary>
        /// <param name="nativeCulture">Native version of the culture as it would appear in the name lookup table</param>
        public static bool IsChineseTraditionalCulture(string nativeCulture)
        {
            return nativeCulture.EqualsIgnoreCase("zh-TW") ||
                   nativeCulture.EqualsIgnoreCase("zh-HK") ||
                   nativeCulture.EqualsIgnoreCase("zh-Hant") ||
                   nativeCulture.EqualsIgnoreCase("zh-MO") ||
                   nativeCulture.EqualsIgnoreCase("zh-CHT");
        }

        private string GetCultureForDisplayName(string displayName)
        {
            // Keys are unique, so the loop returns on the first and only match; when nothing
            // matches, control falls through to the exception.
            foreach (var languageMapping in _supportedLanguageToCultureMap.Where(supportedLanguage => supportedLanguage.Key.Equals(displayName)))
            {
                return languageMapping.Value;
            }

            throw new ApplicationException(string.Format(Properties.Resources.UnknownCultureName, displayName));
        }

        private void InitializeSupportedLanguages()
        {
            _supportedLanguageToCultureMap.Clear();
            // English is seeded first, so it is offered even when no resource folders are
            // installed.
            _supportedLanguageToCultureMap.Add("English", "en");

            var installedCultureDirectories = System.IO.Directory.GetDirectories(Directory.GetCurrentDirectory());

            foreach (var installedCultureDirectory in installedCultureDirectories)
            {
                try
                {
                    // A folder counts only if its name exactly matches a known culture name, e.g.
                    // "de" or "zh-Hans", and it contains a file ending in ".resources.dll".
                    if (IsKnownCulture(Path.GetFileNameWithoutExtension(installedCultureDirectory)))
                    {
                        var installedCultureDirInfo = new DirectoryInfo(installedCultureDirectory);
                        if (HasResources(installedCultureDirInfo))
                        {
                            var installedCulture = CultureInfo.GetCultureInfo(installedCultureDirInfo.Name);
                            // Registered under the culture's native name. Add throws on a
                            // duplicate display name, e.g. an "en" folder whose native name
                            // "English" is already seeded, and the catch below then skips that
                            // folder.
                            _supportedLanguageToCultureMap.Add(installedCulture.NativeName, installedCulture.Name);
                        }
                    }
                }
                catch(Exception e)
                {
                    // A failure for one folder is written to the console, and the scan continues
                    // with the next folder.
                    Console.WriteLine(string.Format("Unexpected exception while getting supported languages: {0}", e.Message));
                }
            }
        }

        private static bool HasResources(DirectoryInfo dirInfo)
        {
            return dirInfo.GetFiles().Any(fileInfo => fileInfo.Name.EndsWith(".resources.dll"));
        }

        private static bool IsKnownCulture(string folderName)
        {
            var knownCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            return knownCultures.Any(culture => culture.Name.Equals(folderName));
        }
    }
}
