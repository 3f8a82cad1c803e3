/*
 * Looks up UI text by key in the current message map, and sets the current thread's UI culture
 * from the language name stored in user preferences.
 */
using System.Globalization;
using MilaBex.UI;
using MilaBex.UI.Messages;
using VRoidStudio.Application.UserPreferences;
using UnityEngine;

namespace VRoidStudio.UICulture
{
    internal class Translator
    {
        public static string Translate(string key)
        {
            return MessagesMap.Current[key];
        }

        public static void UpdateCurrentUICulture()
        {
            var name = UserPreferencesManager.Instance.Application.Localization.Language;
            CultureInfo culture = null;

            try
            {
                // An unknown or null name makes the CultureInfo constructor throw; the error is
                // logged and the current UI culture stays as it was.
                culture = new CultureInfo(name);
            }
            catch
            {
                Debug.LogErrorFormat("Unknown CultureInfo name: {0}", name);
                return;
            }
            CultureInfo.CurrentUICulture = culture;
        }
    }
}
