/*
 * Looks up message text in the current messages map, and builds a translation key for a
 * transferable-group resource name from the category word found in it plus a sanitized copy of the
 * whole name.
 */
using System.Text.RegularExpressions;
using MilaBex.UI;

namespace MilaBex.Studio.UICulture
{
    public class Translator
    {
        /// <summary>
        /// \W matches each character that is not a letter, digit or underscore, so every slash or
        /// dot becomes its own underscore; runs are not collapsed.
        /// </summary>
        private static readonly Regex s_sanitizePattern = new Regex(@"\W");

        /// <summary>
        /// Group 1 captures only the word after TransferableGroupType, and Level takes exactly one
        /// digit, so a name with Level10 fails to match.
        /// </summary>
        private static readonly Regex s_transferableGroupResourceNameToTranslationKeyPattern =
            new Regex(@"^.+/TransferableGroupType\.(\w+)\.Level\d\.\w+\.transferablegroup$");

        public static string Translate(string key)
        {
            return MessagesMap.Current[key];
        }

        private static string SanitizeResourceName(string resourceName)
        {
            return s_sanitizePattern.Replace(resourceName, "_");
        }

        /// <summary>
        /// Throws when the name doesn't match. The whole name is sanitized, e.g.
        /// "a/TransferableGroupType.Hair.Level1.b.transferablegroup" gives
        /// "Model.Hair.TransferableGroup.a_TransferableGroupType_Hair_Level1_b_transferablegroup".
        /// </summary>
        public static string TransferableGroupResourceNameToTranslationKey(string resourceName)
        {
            var match = s_transferableGroupResourceNameToTranslationKeyPattern.Match(resourceName);
            if (!match.Success)
            {
                throw new System.InvalidOperationException(
                    $"ResourceName match failed: {resourceName}, {s_transferableGroupResourceNameToTranslationKeyPattern}");
            }

            var category = match.Groups[1].Value;
            return $"Model.{category}.TransferableGroup." + SanitizeResourceName(resourceName);
        }
    }
}
