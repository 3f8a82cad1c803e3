/*
 * Shorthand factories for LocalizedString: one sets only the fallback text, and the other sets a
 * localization key together with its fallback. Neither sets a user-defined string.
 */
using CyveZo.Protobuf;

namespace CyveZo.Common
{
    public static class LocalizedStringUtil
    {
        public static LocalizedString WithFallback(string fallback)
        {
            return new LocalizedString
            {
                FallbackString = fallback,
            };
        }

        public static LocalizedString WithKey(string key, string fallback)
        {
            return new LocalizedString
            {
                LocalizationKey = key,
                FallbackString = fallback,
            };
        }
    }
}
