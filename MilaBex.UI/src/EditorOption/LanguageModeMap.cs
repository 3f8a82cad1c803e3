/*
 * Maps each LanguageMode to the language code string used for UI messages, with Japanese as the
 * fallback.
 */
using System.Collections.Generic;

namespace MilaBex.UI.EditorOption
{
    public sealed class LanguageModeMap
    {
        private static Dictionary<LanguageMode, string> s_map = new Dictionary<LanguageMode, string>()
        {
            { LanguageMode.Ja, "ja" },
            { LanguageMode.En, "en" }
        };
        
        public string this[LanguageMode mode]
        {
            get
            {
                string lang;
                // A mode not in the table, such as an out-of-range cast value, returns "ja"
                // instead of throwing.
                if (s_map.TryGetValue(mode, out lang))
                {
                    return lang;
                }
                return s_map[LanguageMode.Ja];
            }
        }
    }
}
