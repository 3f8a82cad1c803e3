using System;
using CyveZo.Protobuf;

namespace CyveZo.Common.AssetTypes
{
    /// <summary>
    /// Maps a part sub-category to the material group and the physics (spring bone) group used for
    /// it.
    /// </summary>
    static class PartSubCategoryExtension
    {
        /// <summary>
        /// Brow, eyelash, lower hair and clothing share the Body material, while facial skin gets
        /// its own Face material.
        /// </summary>
        public static PartMaterialCategory GetMaterialCategory(this PartSubCategory subCategory)
        {
            switch (subCategory)
            {
                case PartSubCategory.FrontHair:
                case PartSubCategory.SideHair:
                    return PartMaterialCategory.Hair;
                case PartSubCategory.FacialSkin:
                    return PartMaterialCategory.Face;
                case PartSubCategory.TopMedium:
                case PartSubCategory.TopLong:
                case PartSubCategory.OnePiece:
                case PartSubCategory.TopSkin:
                case PartSubCategory.BottomMedium:
                case PartSubCategory.BottomLong:
                case PartSubCategory.Skirt:
                case PartSubCategory.Socks:
                case PartSubCategory.Brow:
                case PartSubCategory.Eyelash:
                case PartSubCategory.LowerHair:
                    return PartMaterialCategory.Body;
                case PartSubCategory.Accessory:
                    return PartMaterialCategory.Accessory;
                default:
                    // Any sub-category not listed here throws, so a new enum value must be added
                    // to both switches.
                    throw new InvalidOperationException($"Unknown ClothingSubCategory {subCategory}");
            }
        }

        /// <summary>
        /// The physics grouping differs from the material grouping: tops, bottoms, skirts and
        /// accessories move as Clothing, while skin, socks, brows and eyelashes move as Body.
        /// </summary>
        public static PartSpringBoneCategory GetSpringBoneCategory(this PartSubCategory subCategory)
        {
            switch (subCategory)
            {
                case PartSubCategory.FrontHair:
                case PartSubCategory.SideHair:
                    return PartSpringBoneCategory.Hair;
                case PartSubCategory.FacialSkin:
                case PartSubCategory.TopSkin:
                case PartSubCategory.Brow:
                case PartSubCategory.Eyelash:
                case PartSubCategory.LowerHair:
                case PartSubCategory.Socks:
                    return PartSpringBoneCategory.Body;
                case PartSubCategory.TopMedium:
                case PartSubCategory.TopLong:
                case PartSubCategory.OnePiece:
                case PartSubCategory.BottomMedium:
                case PartSubCategory.BottomLong:
                case PartSubCategory.Skirt:
                case PartSubCategory.Accessory:
                    return PartSpringBoneCategory.Clothing;
                default:
                    throw new InvalidOperationException($"Unknown ClothingSubCategory {subCategory}");
            }
        }
    }
}
