using System;
using System.IO;

namespace VRoidStudio.Application.UserPreferences
{
    /// <summary>
    /// The user's application preferences, read once from a JSON file in the persistent data folder.
    /// </summary>
    internal sealed class UserPreferencesManager
    {
        public const string FileName = "user_preferences.json";

        private static UserPreferencesManager _instance;
        public static UserPreferencesManager Instance => _instance ?? (_instance = Load());

        public ApplicationPreferences Application { get; private set; }

        private static string FilePath => Path.Combine(UnityEngine.Application.persistentDataPath, FileName);

        /// <summary>
        /// A missing file gives the defaults.
        /// </summary>
        private static UserPreferencesManager Load()
        {
            var preferences = File.Exists(FilePath)
                ? UnityEngine.JsonUtility.FromJson<ApplicationPreferences>(File.ReadAllText(FilePath))
                : null;
            return new UserPreferencesManager { Application = preferences ?? new ApplicationPreferences() };
        }
    }

    [Serializable]
    internal sealed class ApplicationPreferences
    {
        public LocalizationPreferences Localization = new LocalizationPreferences();
    }

    /// <summary>
    /// Language is a culture name; the default follows the system language, Japanese or English.
    /// </summary>
    [Serializable]
    internal sealed class LocalizationPreferences
    {
        public string Language = UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese ? "ja" : "en";
    }
}
