/*
 * Builds ids of the form "specific:" plus a dashless 32-digit GUID, a dot and the given extension.
 */
namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal static class BetaSpecificIdUtil {
        private const string kSpecificSchemeName = "specific:";

        internal static string GenerateWithNewGuid(string extension) {
            var guidWithoutDash = System.Guid.NewGuid().ToString("N");
            return $"{kSpecificSchemeName}{guidWithoutDash}.{extension}";
        }
    }
}
