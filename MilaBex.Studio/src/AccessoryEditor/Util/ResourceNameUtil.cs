/*
 * Turns a transferable group resource path into a short "category number" label, or returns the
 * path unchanged when it does not fit the pattern.
 */
using System.Text.RegularExpressions;

namespace MilaBex.Studio.AccessoryEditor.Util
{
    public static class ResourceNameUtil
    {
        private static readonly Regex s_transferableGroupResourceNameRegex = new Regex(@"^caldatra/(\w+)/.+/(\w+)/TransferableGroupType\.(F|M)\d+\.Level\d+\.(\w+).transferablegroup$");
        private static bool TryParseTransferableGroupResourceName(string resourceName, out string space, out string category, out string number)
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
            // Group 2 is the directory just before the file name, and group 3, the F or M letter,
            // goes into no output.
            number = match.Groups[2].Value;
            category = match.Groups[4].Value;

            return true;
        }

        public static string TransferableGroupResourceNameToDisplayName(string resourceName)
        {
            if (!TryParseTransferableGroupResourceName(resourceName, out string space, out string category, out string number))
            {
                return resourceName;
            }

            // For example,
            // caldatra/abc/x/y/012/TransferableGroupType.F1.Level2.Hat.transferablegroup gives
            // space abc, number 012 and category Hat, so "Hat 012".
            return $"{category} {number}";
        }
    }
}
