/*
 * Rewrites body DNA values in place, with each step chosen by BetaMetaJsonObject's version checks
 * on the meta object. The first step swaps two values, and the second scales one value for Female
 * avatars. Both steps can apply to the same file, in which case the swap runs first.
 */
using System.Linq;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    internal static class BetaBoneTransformState
    {

        internal static void Migrate(JsonObject data, JsonObject meta)
        {
            if (BetaMetaJsonObject.UpdateVroidVersionIsGreaterThanOrEqualTo(meta, 0, 5, 0)
                && BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(meta, 0, 5, 1)) {
                int? bustScaleShrinkIndex = null;
                int? bustScaleShrink2Index = null;
                string[] dnaNames = data["DnaNames"].ListEnumerable.Select(n => n.StringValue).ToArray();
                for (int i = 0; i < dnaNames.Length; i++) {
                    if (dnaNames[i] == "bustScaleShrink") {
                        bustScaleShrinkIndex = i;
                    } else if (dnaNames[i] == "bustScaleShrink2") {
                        bustScaleShrink2Index = i;
                    }
                }
                // Swaps only when both names are found; if a name appears twice, its last index
                // wins. For example, values [0, 0.2, 0.7] for names [x, bustScaleShrink,
                // bustScaleShrink2] become [0, 0.7, 0.2].
                if (bustScaleShrinkIndex != null && bustScaleShrink2Index != null) {
                    float[] dnaValues = data["DnaValues"].ListEnumerable.Select(v => v.FloatValue).ToArray();
                    float tmp = dnaValues[bustScaleShrinkIndex.Value];
                    dnaValues[bustScaleShrinkIndex.Value] = dnaValues[bustScaleShrink2Index.Value];
                    dnaValues[bustScaleShrink2Index.Value] = tmp;
                    // Only DnaValues is replaced and the names stay as they were, so running
                    // Migrate twice would swap the values back.
                    data["DnaValues"] = new JsonObject(dnaValues);
                }
            }
            if (BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(meta, 0, 7, 1)) {
                var avatarCategory = meta["avatarCategory"].StringValue;
                if (avatarCategory == "Female") {
                    string[] dnaNames = data["DnaNames"].ListEnumerable.Select(n => n.StringValue).ToArray();
                    float[] dnaValues = data["DnaValues"].ListEnumerable.Select(v => v.FloatValue).ToArray();
                    for (int i = 0; i < dnaNames.Length; i++) {
                        if (dnaNames[i] == "eyeIrisScaleYShrink" && i < dnaValues.Length) {
                            // For example, 0.5 becomes 0.1896. Applying this step twice would
                            // scale the value twice, so it must run once per load.
                            dnaValues[i] *= 0.3792f;
                        }
                    }
                    data["DnaValues"] = new JsonObject(dnaValues);
                }
            }
        }
    }
}
