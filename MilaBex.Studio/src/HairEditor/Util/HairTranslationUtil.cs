/*
 * Turns a LocalizedString into display text with a fixed precedence. Null gives an empty string,
 * and a user-defined string wins next. After that comes a localization key resolved against a
 * static table, and finally the fallback string or an empty string. Keys of the form name:digits
 * are formatted with their number, so indexed names follow the current index.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using CyveZo.Protobuf;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.HairEditor.Util
{
    internal static class HairTranslationUtil
    {
        public static string Translate(this LocalizedString localizedString)
        {
            if (localizedString == null)
            {
                return "";
            }

            // ユーザー提供の文字列があれば、それを優先する
            if (localizedString.UserDefinedString != null)
            {
                return localizedString.UserDefinedString;
            }

            var key = localizedString.LocalizationKey;
            if (key != null)
            {
                // \d+$ は "Material.HairBoneGroup:0" などの ":0" の部分を更新用に常に動的に求めるためのもので、マッチする場合は動的に求める
                var match = s_indexedPattern.Match(key);
                if (match.Success)
                {
                    // For the key "Model.HairEditor.BrushHairStrandIndexed:12", the prefix is
                    // everything before the colon and the index is the string "12", which becomes
                    // argument 0 of the table's format.
                    var prefix = match.Groups[1].Value;
                    var index = match.Groups[2].Value;
                    if (s_localizationMap.TryGetValue(prefix, out var format))
                    {
                        return string.Format(format, index);
                    }
                }

                // マッチしない場合、そのまま変換する
                s_localizationMap.TryGetValue(key, out var maybeTranslated);
                if (!string.IsNullOrEmpty(maybeTranslated))
                {
                    return maybeTranslated;
                }
            }

            return localizedString.FallbackString ?? "";
        }

        /// <summary>
        /// Anchored at both ends: the name may hold only letters, digits, underscore, dot and
        /// hyphen, and the index only digits, so "a:1b" does not match.
        /// </summary>
        private static Regex s_indexedPattern = new Regex(@"^([a-zA-Z0-9_.-]+):(\d+)$");

        /// <summary>
        /// Messages.Current is read once, when the class is first initialized, so the table keeps
        /// the texts that were current at that moment.
        /// </summary>
        private static Dictionary<string, string> s_localizationMap = new Dictionary<string, string>
        {
            ["Model.HairEditor.HairBoneGroupIndexed"] = Messages.Current.Model.HairEditor.HairBoneGroupIndexed,
            ["Model.HairEditor.ProceduralHairGroupIndexed"] = Messages.Current.Model.HairEditor.ProceduralHairGroupIndexed,
            ["Model.HairEditor.ProceduralHairStrandIndexed"] = Messages.Current.Model.HairEditor.ProceduralHairStrandIndexed,
            ["Model.HairEditor.BrushHairGroupIndexed"] = Messages.Current.Model.HairEditor.BrushHairGroupIndexed,
            ["Model.HairEditor.BrushHairStrandIndexed"] = Messages.Current.Model.HairEditor.BrushHairStrandIndexed,

            ["Model.HairEditor.HairBoneGroup"] = Messages.Current.Model.HairEditor.HairBoneGroup,
            ["Model.HairEditor.ProceduralHairGroup"] = Messages.Current.Model.HairEditor.ProceduralHairGroup,
            ["Model.HairEditor.ProceduralHairStrand"] = Messages.Current.Model.HairEditor.ProceduralHairStrand,
            ["Model.HairEditor.BrushHairGroup"] = Messages.Current.Model.HairEditor.BrushHairGroup,
            ["Model.HairEditor.BrushHairStrand"] = Messages.Current.Model.HairEditor.BrushHairStrand,
        };
    }
}
