/*
 * A static lookup table from MaterialKey values to MaterialPrototypeInfo records for one base
 * avatar's sixteen materials. Each entry passes, in constructor order, an id, a .material path,
 * the shaderName argument, a texture path, a UV-guide path, an optional matcap path and the
 * editors that handle it. The constructor stores these as MaterialId, CoreId, PrototypeId,
 * TextureId, GuideId, SphereAddTextureIdBase and Tags. The static initializer fills the dictionary
 * the first time the class is used. Only the reference is readonly, so callers can still add or
 * replace entries through it.
 */
using System.Collections.Generic;
using VRoidStudio.Application;
using MaterialKey = CyveZo.Common.VRoidFileModelData.Beta.BetaAdamMaterialPrototypeInfo.MaterialKey;
// ReSharper disable InconsistentNaming

namespace VRoidStudio.BaseAvatars.Adam
{
    /// <summary>
    /// Tags split the entries by editor: the nine M00_000 entries go to FaceEditor, the three
    /// M00_001 accessory entries to AccessoryEditor, bottoms, shoes and tops to ClothingEditor, and
    /// the M00_001 body skin to BodyEditor. The seven eye and face-feature entries pass null as the
    /// matcap path, so their SphereAddTextureIdBase is null. The nine skin and clothing entries
    /// share "/Matcaps/Matcap_Rim", which starts with a slash, so appending it to a prefix "P"
    /// gives "P/Matcaps/Matcap_Rim".
    /// </summary>
    static class AdamMaterialPrototypeInfo
    {
        /// <summary>
        /// Keys must be unique: a repeated key makes the collection initializer throw
        /// ArgumentException, which surfaces as a TypeInitializationException on first use of the
        /// class. First-argument ids need not be unique; all three accessory entries use
        /// "M00_001_Cloth_Accessory", so MaterialId cannot tell them apart, while the key, the
        /// .material path and the texture paths can. Paths are stored as given, and nothing here
        /// checks that the assets exist. The constructor copies each inline editors array, so the
        /// arrays are not shared with the resulting Tags.
        /// </summary>
        public static readonly Dictionary<MaterialKey, MaterialPrototypeInfo> All = new Dictionary<MaterialKey, MaterialPrototypeInfo>
        {
            {
                MaterialKey.M00_000_Body_00_SKIN,
                new MaterialPrototypeInfo("M00_000_Body_00", "M00/M00_000_00_Body/M00_000_00_Body/M00_000_00_Body_00_SKIN.material", "Adam/M00_000_Body_00_SKIN", "Adam/Textures/M00_000_Body_00", "Adam/UVGuides/M00_000_Body_00_uv", "/Matcaps/Matcap_Rim", new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_EyeHighlight_00_EYE,
                new MaterialPrototypeInfo("M00_000_Face_EyeHighlight", "M00/M00_Face/M00_Face/M00_000_00_EyeHighlight_00_EYE.material", "Adam/M00_000_EyeHighlight_00_EYE", "Adam/Textures/M00_000_EyeHighlight_00", "Adam/UVGuides/M00_000_EyeHighlight_00_uv",  null, new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_EyeIris_00_EYE,
                new MaterialPrototypeInfo("M00_000_Face_EyeIris", "M00/M00_Face/M00_Face/M00_000_00_EyeIris_00_EYE.material", "Adam/M00_000_EyeIris_00_EYE", "Adam/Textures/M00_000_EyeIris_00", "Adam/UVGuides/M00_000_EyeIris_00_uv",  null, new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_EyeWhite_00_EYE,
                new MaterialPrototypeInfo("M00_000_Face_EyeWhite", "M00/M00_Face/M00_Face/M00_000_00_EyeWhite_00_EYE.material", "Adam/M00_000_EyeWhite_00_EYE", "Adam/Textures/M00_000_EyeWhite_00", "Adam/UVGuides/M00_000_EyeWhite_00_uv",  null, new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_Face_00_SKIN,
                new MaterialPrototypeInfo("M00_000_Face_Skin", "M00/M00_Face/M00_Face/M00_000_00_Face_00_SKIN.material", "Adam/M00_000_Face_00_SKIN", "Adam/Textures/M00_000_Face_00", "Adam/UVGuides/M00_000_Face_00_uv", "/Matcaps/Matcap_Rim", new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_FaceBrow_00_FACE,
                new MaterialPrototypeInfo("M00_000_Face_EyeBrow", "M00/M00_Face/M00_Face/M00_000_00_FaceBrow_00_FACE.material", "Adam/M00_000_FaceBrow_00_FACE", "Adam/Textures/M00_000_FaceBrow_00", "Adam/UVGuides/M00_000_FaceBrow_00_uv",  null, new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_FaceEyelash_00_FACE,
                new MaterialPrototypeInfo("M00_000_Face_EyeLash", "M00/M00_Face/M00_Face/M00_000_00_FaceEyelash_00_FACE.material", "Adam/M00_000_FaceEyelash_00_FACE", "Adam/Textures/M00_000_FaceEyelash_00", "Adam/UVGuides/M00_000_FaceEyelash_00_uv",  null, new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_FaceEyeline_00_FACE,
                new MaterialPrototypeInfo("M00_000_Face_Eyeline", "M00/M00_Face/M00_Face/M00_000_00_FaceEyeline_00_FACE.material", "Adam/M00_000_FaceEyeline_00_FACE", "Adam/Textures/M00_000_FaceEyeline_00", "Adam/UVGuides/M00_000_FaceEyeline_00_uv",  null, new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_000_FaceMouth_00_FACE,
                new MaterialPrototypeInfo("M00_000_Face_Mouth", "M00/M00_Face/M00_Face/M00_000_00_FaceMouth_00_FACE.material", "Adam/M00_000_FaceMouth_00_FACE", "Adam/Textures/M00_000_FaceMouth_00", "Adam/UVGuides/M00_000_FaceMouth_00_uv",  null, new []{"FaceEditor"})
            },
            {
                MaterialKey.M00_001_Accessory_01_CLOTH,
                new MaterialPrototypeInfo("M00_001_Cloth_Accessory", "M00/M00_001_01_Accessory/M00_001_01_Accessory/M00_001_01_Accessory_01_CLOTH.material", "Adam/M00_001_Accessory_01_CLOTH", "Adam/Textures/M00_001_Accessory_01", "Adam/UVGuides/M00_001_Accessory_01_uv", "/Matcaps/Matcap_Rim", new []{"AccessoryEditor"})
            },
            {
                MaterialKey.M00_001_AccessoryNeck_01_CLOTH,
                new MaterialPrototypeInfo("M00_001_Cloth_Accessory", "M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck_01_CLOTH.material", "Adam/M00_001_AccessoryNeck_01_CLOTH", "Adam/Textures/M00_001_AccessoryNeck_01", "Adam/UVGuides/M00_001_AccessoryNeck_01_uv", "/Matcaps/Matcap_Rim", new []{"AccessoryEditor"})
            },
            {
                MaterialKey.M00_001_Accessory_Tie_01_CLOTH,
                new MaterialPrototypeInfo("M00_001_Cloth_Accessory", "M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_Accessory_Tie_01_CLOTH.material", "Adam/M00_001_Accessory_Tie_01_CLOTH", "Adam/Textures/M00_001_Accessory_Tie_01", "Adam/UVGuides/M00_001_Accessory_Tie_01_uv", "/Matcaps/Matcap_Rim", new []{"AccessoryEditor"})
            },
            {
                MaterialKey.M00_001_Bottoms_01_CLOTH,
                new MaterialPrototypeInfo("M00_001_Cloth_Bottoms", "M00/M00_001_01_Bottoms/M00_001_01_Bottoms/M00_001_01_Bottoms_01_CLOTH.material", "Adam/M00_001_Bottoms_01_CLOTH", "Adam/Textures/M00_001_Bottoms_01", "Adam/UVGuides/M00_001_Bottoms_01_uv", "/Matcaps/Matcap_Rim", new []{"ClothingEditor"})
            },
            {
                MaterialKey.M00_001_Body_00_SKIN,
                new MaterialPrototypeInfo("M00_001_Body_Naked_Skin", "M00/M00_001_01_Body/M00_001_01_Body/M00_001_01_Body_00_SKIN.material", "Adam/M00_001_Body_00_SKIN", "Adam/Textures/M00_001_Body_00", "Adam/UVGuides/M00_001_Body_00_uv", "/Matcaps/Matcap_Rim", new []{"BodyEditor"})
            },
            {
                MaterialKey.M00_001_Shoes_01_CLOTH,
                new MaterialPrototypeInfo("M00_001_Cloth_Shoes", "M00/M00_001_01_Shoes/M00_001_01_Shoes/M00_001_01_Shoes_01_CLOTH.material", "Adam/M00_001_Shoes_01_CLOTH", "Adam/Textures/M00_001_Shoes_01", "Adam/UVGuides/M00_001_Shoes_01_uv", "/Matcaps/Matcap_Rim", new []{"ClothingEditor"})
            },
            {
                MaterialKey.M00_001_Tops_01_CLOTH,
                new MaterialPrototypeInfo("M00_001_Cloth_Tops", "M00/M00_001_01_Tops/M00_001_01_Tops/M00_001_01_Tops_01_CLOTH.material", "Adam/M00_001_Tops_01_CLOTH", "Adam/Textures/M00_001_Tops_01", "Adam/UVGuides/M00_001_Tops_01_uv", "/Matcaps/Matcap_Rim", new []{"ClothingEditor"})
            },
        };
    }
}
