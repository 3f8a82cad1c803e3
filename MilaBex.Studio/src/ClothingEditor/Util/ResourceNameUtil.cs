/*
 * Turns clothing group resource paths into short display names by parsing them with one regular
 * expression, and falls back to the raw path when parsing fails.
 */
using System.Text.RegularExpressions;

namespace MilaBex.Studio.ClothingEditor.Util
{
    public static class ResourceNameUtil
    {
        /// <summary>
        /// Expects paths like
        /// caldatra/&lt;space&gt;/.../&lt;number&gt;/TransferableGroupType.F01.Level1.&lt;Category&gt;.transferablegroup.
        /// Only F or M prefixes match.
        /// </summary>
        static readonly Regex s_transferableGroupResourceNameRegex = new Regex(@"^caldatra/(\w+)/.+/(\w+)/TransferableGroupType\.(F|M)\d+\.Level\d+\.(\w+).transferablegroup$");

        /// <summary>
        /// space is the first segment after caldatra, and because .+ is greedy, number is the last
        /// directory before the file name. The F/M group is matched but not returned. For example,
        /// caldatra/x/y/12/TransferableGroupType.F01.Level1.Tops.transferablegroup gives space x,
        /// number 12 and category Tops.
        /// </summary>
        static bool TryParseTransferableGroupResourceName(string resourceName, out string space, out string category, out string number)
        {
            var match = s_transferableGroupResourceNameRegex.Match(resourceName);
            if (!match.Success)
            {
                space = null;
                number = null;
                category = null;
                return false;
            }

            space = match.Groups[1].Value;
            number = match.Groups[2].Value;
            category = match.Groups[4].Value;
            return true;
        }

        /// <summary>
        /// A non-matching path comes back unchanged. Otherwise two captured fields are returned
        /// with a single space between them, and the space capture is discarded.
        /// </summary>
        public static string TransferableGroupResourceNameToDisplayName(string resourceName)
        {
            if (!TryParseTransferableGroupResourceName(resourceName, out var space, out var number, out var category))
            {
                return resourceName;
            }
            return number + " " + category;
        }
    }
}
