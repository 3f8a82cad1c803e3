/*
 * Maps each of 16 material keys to a fixed BetaMaterialPrototypeInfo built from string constants,
 * giving a static lookup table for the Adam model's materials. Callers index All by a MaterialKey.
 * There is no other logic and no state beyond the table, which its static initializer fills once.
 * Entries fall into three groups by their last argument: the nine M00_000 keys carry "FaceEditor",
 * M00_001_Body_00_SKIN carries "BodyEditor", and the six other M00_001 keys carry
 * "ClothingEditor".
 */
using System.Collections.Generic;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    internal static class BetaAdamMaterialPrototypeInfo
    {
        /// <summary>
        /// Members take implicit values 0 to 15 in declaration order, so inserting or reordering
        /// one renumbers those after it. Each member needs a matching entry in All, or indexing All
        /// with it throws KeyNotFoundException.
        /// </summary>
        internal enum MaterialKey
        {
            /// <summary>
            /// The M00_000 keys, down to FaceMouth, form the face and skin set. Only Body and Face
            /// among them pass "/Matcaps/Matcap_Rim"; the seven others pass null in that position.
            /// </summary>
            M00_000_Body_00_SKIN,
            M00_000_EyeHighlight_00_EYE,
            M00_000_EyeIris_00_EYE,
            M00_000_EyeWhite_00_EYE,
            M00_000_Face_00_SKIN,
            M00_000_FaceBrow_00_FACE,
            M00_000_FaceEyelash_00_FACE,
            M00_000_FaceEyeline_00_FACE,
            M00_000_FaceMouth_00_FACE,
            /// <summary>
            /// From here on, every M00_001 key passes "/Matcaps/Matcap_Rim". Accessory,
            /// AccessoryNeck and Accessory_Tie share the first argument "M00_001_Cloth_Accessory",
            /// so that value does not identify a single entry.
            /// </summary>
            M00_001_Accessory_01_CLOTH,
            M00_001_AccessoryNeck_01_CLOTH,
            /// <summary>
            /// Accessory_Tie's material path sits in the M00_001_01_AccessoryNeck folder, not in a
            /// folder of its own.
            /// </summary>
            M00_001_Accessory_Tie_01_CLOTH,
            M00_001_Bottoms_01_CLOTH,
            /// <summary>
            /// This key sits between Bottoms and Shoes, so member order is alphabetical rather than
            /// grouped, and it is the only BodyEditor entry.
            /// </summary>
            M00_001_Body_00_SKIN,
            M00_001_Shoes_01_CLOTH,
            M00_001_Tops_01_CLOTH,
        }

        /// <summary>
        /// The key name alone does not give an entry's strings. For M00_001_Tops_01_CLOTH the
        /// arguments are "M00_001_Cloth_Tops", a .material path under M00/,
        /// "Adam/M00_001_Tops_01_CLOTH", then "Adam/Textures/M00_001_Tops_01" and
        /// "Adam/UVGuides/M00_001_Tops_01_uv", which drop the _CLOTH suffix. The first argument
        /// varies freely: M00_000_Face_00_SKIN maps to "M00_000_Face_Skin". Every second argument
        /// ends in ".material", the suffix BetaAssetStorage.GetMaterial requires. readonly fixes
        /// only the field's reference; the dictionary's contents can still be changed.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<MaterialKey, BetaMaterialPrototypeInfo> All = new System.Collections.Generic.Dictionary<MaterialKey, BetaMaterialPrototypeInfo>()
        {
            { MaterialKey.M00_000_Body_00_SKIN, new BetaMaterialPrototypeInfo("M00_000_Body_00", "M00/M00_000_00_Body/M00_000_00_Body/M00_000_00_Body_00_SKIN.material", "Adam/M00_000_Body_00_SKIN", "Adam/Textures/M00_000_Body_00", "Adam/UVGuides/M00_000_Body_00_uv", "/Matcaps/Matcap_Rim", new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_EyeHighlight_00_EYE, new BetaMaterialPrototypeInfo("M00_000_Face_EyeHighlight", "M00/M00_Face/M00_Face/M00_000_00_EyeHighlight_00_EYE.material", "Adam/M00_000_EyeHighlight_00_EYE", "Adam/Textures/M00_000_EyeHighlight_00", "Adam/UVGuides/M00_000_EyeHighlight_00_uv", null, new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_EyeIris_00_EYE, new BetaMaterialPrototypeInfo("M00_000_Face_EyeIris", "M00/M00_Face/M00_Face/M00_000_00_EyeIris_00_EYE.material", "Adam/M00_000_EyeIris_00_EYE", "Adam/Textures/M00_000_EyeIris_00", "Adam/UVGuides/M00_000_EyeIris_00_uv", null, new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_EyeWhite_00_EYE, new BetaMaterialPrototypeInfo("M00_000_Face_EyeWhite", "M00/M00_Face/M00_Face/M00_000_00_EyeWhite_00_EYE.material", "Adam/M00_000_EyeWhite_00_EYE", "Adam/Textures/M00_000_EyeWhite_00", "Adam/UVGuides/M00_000_EyeWhite_00_uv", null, new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_Face_00_SKIN, new BetaMaterialPrototypeInfo("M00_000_Face_Skin", "M00/M00_Face/M00_Face/M00_000_00_Face_00_SKIN.material", "Adam/M00_000_Face_00_SKIN", "Adam/Textures/M00_000_Face_00", "Adam/UVGuides/M00_000_Face_00_uv", "/Matcaps/Matcap_Rim", new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_FaceBrow_00_FACE, new BetaMaterialPrototypeInfo("M00_000_Face_EyeBrow", "M00/M00_Face/M00_Face/M00_000_00_FaceBrow_00_FACE.material", "Adam/M00_000_FaceBrow_00_FACE", "Adam/Textures/M00_000_FaceBrow_00", "Adam/UVGuides/M00_000_FaceBrow_00_uv", null, new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_FaceEyelash_00_FACE, new BetaMaterialPrototypeInfo("M00_000_Face_EyeLash", "M00/M00_Face/M00_Face/M00_000_00_FaceEyelash_00_FACE.material", "Adam/M00_000_FaceEyelash_00_FACE", "Adam/Textures/M00_000_FaceEyelash_00", "Adam/UVGuides/M00_000_FaceEyelash_00_uv", null, new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_FaceEyeline_00_FACE, new BetaMaterialPrototypeInfo("M00_000_Face_Eyeline", "M00/M00_Face/M00_Face/M00_000_00_FaceEyeline_00_FACE.material", "Adam/M00_000_FaceEyeline_00_FACE", "Adam/Textures/M00_000_FaceEyeline_00", "Adam/UVGuides/M00_000_FaceEyeline_00_uv", null, new []{ "FaceEditor" }) },
            { MaterialKey.M00_000_FaceMouth_00_FACE, new BetaMaterialPrototypeInfo("M00_000_Face_Mouth", "M00/M00_Face/M00_Face/M00_000_00_FaceMouth_00_FACE.material", "Adam/M00_000_FaceMouth_00_FACE", "Adam/Textures/M00_000_FaceMouth_00", "Adam/UVGuides/M00_000_FaceMouth_00_uv", null, new []{ "FaceEditor" }) },
            { MaterialKey.M00_001_Accessory_01_CLOTH, new BetaMaterialPrototypeInfo("M00_001_Cloth_Accessory", "M00/M00_001_01_Accessory/M00_001_01_Accessory/M00_001_01_Accessory_01_CLOTH.material", "Adam/M00_001_Accessory_01_CLOTH", "Adam/Textures/M00_001_Accessory_01", "Adam/UVGuides/M00_001_Accessory_01_uv", "/Matcaps/Matcap_Rim", new []{ "ClothingEditor" }) },
            { MaterialKey.M00_001_AccessoryNeck_01_CLOTH, new BetaMaterialPrototypeInfo("M00_001_Cloth_Accessory", "M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck_01_CLOTH.material", "Adam/M00_001_AccessoryNeck_01_CLOTH", "Adam/Textures/M00_001_AccessoryNeck_01", "Adam/UVGuides/M00_001_AccessoryNeck_01_uv", "/Matcaps/Matcap_Rim", new []{ "ClothingEditor" }) },
            { MaterialKey.M00_001_Accessory_Tie_01_CLOTH, new BetaMaterialPrototypeInfo("M00_001_Cloth_Accessory", "M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_Accessory_Tie_01_CLOTH.material", "Adam/M00_001_Accessory_Tie_01_CLOTH", "Adam/Textures/M00_001_Accessory_Tie_01", "Adam/UVGuides/M00_001_Accessory_Tie_01_uv", "/Matcaps/Matcap_Rim", new []{ "ClothingEditor" }) },
            { MaterialKey.M00_001_Bottoms_01_CLOTH, new BetaMaterialPrototypeInfo("M00_001_Cloth_Bottoms", "M00/M00_001_01_Bottoms/M00_001_01_Bottoms/M00_001_01_Bottoms_01_CLOTH.material", "Adam/M00_001_Bottoms_01_CLOTH", "Adam/Textures/M00_001_Bottoms_01", "Adam/UVGuides/M00_001_Bottoms_01_uv", "/Matcaps/Matcap_Rim", new []{ "ClothingEditor" }) },
            { MaterialKey.M00_001_Body_00_SKIN, new BetaMaterialPrototypeInfo("M00_001_Body_Naked_Skin", "M00/M00_001_01_Body/M00_001_01_Body/M00_001_01_Body_00_SKIN.material", "Adam/M00_001_Body_00_SKIN", "Adam/Textures/M00_001_Body_00", "Adam/UVGuides/M00_001_Body_00_uv", "/Matcaps/Matcap_Rim", new []{ "BodyEditor" }) },
            { MaterialKey.M00_001_Shoes_01_CLOTH, new BetaMaterialPrototypeInfo("M00_001_Cloth_Shoes", "M00/M00_001_01_Shoes/M00_001_01_Shoes/M00_001_01_Shoes_01_CLOTH.material", "Adam/M00_001_Shoes_01_CLOTH", "Adam/Textures/M00_001_Shoes_01", "Adam/UVGuides/M00_001_Shoes_01_uv", "/Matcaps/Matcap_Rim", new []{ "ClothingEditor" }) },
            { MaterialKey.M00_001_Tops_01_CLOTH, new BetaMaterialPrototypeInfo("M00_001_Cloth_Tops", "M00/M00_001_01_Tops/M00_001_01_Tops/M00_001_01_Tops_01_CLOTH.material", "Adam/M00_001_Tops_01_CLOTH", "Adam/Textures/M00_001_Tops_01", "Adam/UVGuides/M00_001_Tops_01_uv", "/Matcaps/Matcap_Rim", new []{ "ClothingEditor" }) },
        };
    }
}
