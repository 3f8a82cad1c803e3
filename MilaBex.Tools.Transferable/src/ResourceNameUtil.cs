/*
 * Returns the second-to-last slash-separated segment of a resource name, for example "a/123/x"
 * gives "123". Without such a segment the result is "***".
 */
using System.Text.RegularExpressions;

namespace MilaBex.Tools.Transferable
{
    public static class ResourceNameUtil
    {
        private static readonly Regex s_serialNoPattern = new Regex("/([^/]+)/[^/]+$");
        
        public static string GetSerialNoFromResourceName(string resourceName)
        {
            var match = s_serialNoPattern.Match(resourceName);
            return match.Success ? match.Groups[1].Value : "***";
        }
    }
}
