/*
 * Maps a part sub category to two groupings: the shared material a part uses and the spring bone
 * group it moves with. The two tables agree on hair but differ elsewhere. For example,
 * ClothingTops uses the Body material yet the Clothing spring bone group, and Face has its own
 * material but moves with Body. Both switches list the same fifteen sub categories and throw on
 * any other value, so a new PartSubCategory member must be added to both.
 */
using System;
using CyveZo.Protobuf;

namespace CyveZo.Common.AssetTypes
{
    /// <summary>
    /// The class has no access modifier, so these extensions are internal to the assembly.
    /// </summary>
    static class PartSubCategoryExtension
    {
        /// <summary>
        /// Body parts, clothing and shoes share the Body material, while the face gets
        /// its own Face material.
        /// </summary>
        public static PartMaterialCategory GetMaterialCategory(this PartSubCategory subCategory)
        {
            switch (subCategory)
            {
                case PartSubCategory.Hair:
                case PartSubCategory.BaseHair:
                    return PartMaterialCategory.Hair;
                case PartSubCategory.Face:
                    return PartMaterialCategory.Face;
                case PartSubCategory.Body:
                case PartSubCategory.Foot:
                case PartSubCategory.Hand:
                case PartSubCategory.Head:
                case PartSubCategory.ClothingTops:
                case PartSubCategory.ClothingBottoms:
                case PartSubCategory.Shoes:
                    return PartMaterialCategory.Body;
                // Accessories get a material group of their own, separate from the Body group that
                // clothing and shoes join.
                case PartSubCategory.AccessoryHead:
                case PartSubCategory.AccessoryFace:
                case PartSubCategory.AccessoryNeck:
                case PartSubCategory.AccessoryHand:
                case PartSubCategory.AccessoryLeg:
                    return PartMaterialCategory.Accessory;
                // Unlisted values, including any integer cast to the enum, throw instead of
                // falling back to a default group.
                default:
                    throw new InvalidOperationException($"Unknown ClothingSubCategory {subCategory}");
            }
        }

        /// <summary>
        /// The physics grouping differs from the material grouping: tops, bottoms, shoes and
        /// accessories move as Clothing, while the face and body parts move as Body.
        /// </summary>
        public static PartSpringBoneCategory GetSpringBoneCategory(this PartSubCategory subCategory)
        {
            switch (subCategory)
            {
                case PartSubCategory.Hair:
                case PartSubCategory.BaseHair:
                    return PartSpringBoneCategory.Hair;
                case PartSubCategory.Face:
                case PartSubCategory.Body:
                case PartSubCategory.Foot:
                case PartSubCategory.Hand:
                case PartSubCategory.Head:
                    return PartSpringBoneCategory.Body;
                case PartSubCategory.ClothingTops:
                case PartSubCategory.ClothingBottoms:
                case PartSubCategory.Shoes:
                case PartSubCategory.AccessoryHead:
                case PartSubCategory.AccessoryFace:
                case PartSubCategory.AccessoryNeck:
                case PartSubCategory.AccessoryHand:
                case PartSubCategory.AccessoryLeg:
                    return PartSpringBoneCategory.Clothing;
                default:
                    throw new InvalidOperationException($"Unknown ClothingSubCategory {subCategory}");
            }
        }
    }
}
