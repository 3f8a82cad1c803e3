/*
 * Maps each beta clothing preset to the path of its shared recipe file under the Recipes folder. A
 * switch over the enum holds one literal path per member.
 */
using System;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    internal static class BetaClothingPresetUtil
    {
        /// <summary>
        /// The two 000 presets map to a recipe without the "_01" suffix, while every other preset
        /// uses "_01". Any value outside the enum falls to the default throw.
        /// </summary>
        internal static string GetRecipeId(BetaClothingPreset preset)
        {
            // Presets come in two prefix groups, F00 and M00, each numbered 000 to 008, and each
            // path repeats the preset name. For example, F00_003 returns
            // Recipes/F00_003_01.sharedrecipe.
            switch (preset)
            {
                case BetaClothingPreset.F00_000: return "Recipes/F00_000.sharedrecipe";
                case BetaClothingPreset.F00_001: return "Recipes/F00_001_01.sharedrecipe";
                case BetaClothingPreset.F00_002: return "Recipes/F00_002_01.sharedrecipe";
                case BetaClothingPreset.F00_003: return "Recipes/F00_003_01.sharedrecipe";
                case BetaClothingPreset.F00_004: return "Recipes/F00_004_01.sharedrecipe";
                case BetaClothingPreset.F00_005: return "Recipes/F00_005_01.sharedrecipe";
                case BetaClothingPreset.F00_006: return "Recipes/F00_006_01.sharedrecipe";
                case BetaClothingPreset.F00_007: return "Recipes/F00_007_01.sharedrecipe";
                case BetaClothingPreset.F00_008: return "Recipes/F00_008_01.sharedrecipe";
                case BetaClothingPreset.M00_000: return "Recipes/M00_000.sharedrecipe";
                case BetaClothingPreset.M00_001: return "Recipes/M00_001_01.sharedrecipe";
                case BetaClothingPreset.M00_002: return "Recipes/M00_002_01.sharedrecipe";
                case BetaClothingPreset.M00_003: return "Recipes/M00_003_01.sharedrecipe";
                case BetaClothingPreset.M00_004: return "Recipes/M00_004_01.sharedrecipe";
                case BetaClothingPreset.M00_005: return "Recipes/M00_005_01.sharedrecipe";
                case BetaClothingPreset.M00_006: return "Recipes/M00_006_01.sharedrecipe";
                case BetaClothingPreset.M00_007: return "Recipes/M00_007_01.sharedrecipe";
                case BetaClothingPreset.M00_008: return "Recipes/M00_008_01.sharedrecipe";
                // This is reached for an integer cast to the enum that names no member. The
                // interpolated preset then prints as its raw number, so 99 gives "Unknown
                // ClothingPreset: 99".
                default: throw new InvalidProgramException($"Unknown ClothingPreset: {preset}");
            }
        }
    }
}
