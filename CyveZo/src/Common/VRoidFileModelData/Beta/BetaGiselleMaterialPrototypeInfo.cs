/*
 * Supplies fixed prototype data for the stock character's materials, so beta-format code can turn
 * a material key into asset paths, texture ids and editor names. The enum lists 27 keys, and the
 * static dictionary holds 27 entries, one per key. Each entry is a BetaMaterialPrototypeInfo built
 * from named constructor arguments. Nothing here reads files or computes values; every string is a
 * literal, so a lookup with a defined key only returns the constants written below.
 */
using System.Collections.Generic;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    /// <summary>
    /// Static table of the stock character's prototype materials, keyed by material, giving each
    /// one's billboard label, asset path, prototype id, textures and the editors that may change
    /// it.
    /// </summary>
    internal static class BetaGiselleMaterialPrototypeInfo
    {
        /// <summary>
        /// Keys are not grouped by preset; F00_000_Body_00_SKIN sits after the F00_001 entries.
        /// Every key needs a matching entry in All, because the enum is not checked against the
        /// table.
        /// </summary>
        internal enum MaterialKey
        {
            /// <summary>
            /// As the first member, this key has the integer value zero. Members take consecutive
            /// values in declaration order, so inserting or moving a key renumbers every key after
            /// it. Its entry uses the readable label Face_Eyeline, passes null for the matcap and
            /// lists FaceEditor as its only editor.
            /// </summary>
            F00_000_FaceEyeline_00_FACE,
            /// <summary>
            /// Like the other face keys, its asset path repeats the F00_Face folder. Its file name
            /// inserts "_00" after the F00_000 prefix (F00_000_00_FaceEyelash_00_FACE.material),
            /// while the prototype id keeps the plain key name. The label is written Face_EyeLash,
            /// with a capital L.
            /// </summary>
            F00_000_FaceEyelash_00_FACE,
            /// <summary>
            /// The label Face_EyeBrow cannot be built by a string rule from this key, which uses
            /// Brow, so the table entry is the only source for it.
            /// </summary>
            F00_000_FaceBrow_00_FACE,
            /// <summary>
            /// The texture ids follow a stem pattern: strip the trailing _EYE from the key to get
            /// F00_000_EyeIris_00. The diffuse id is then Giselle/Textures/ plus that stem, and the
            /// UV guide is Giselle/UVGuides/ plus the stem and _uv.
            /// </summary>
            F00_000_EyeIris_00_EYE,
            /// <summary>
            /// This entry has the same shape as the other eye keys: FaceEditor only, no matcap, and
            /// the label Face_EyeHighlight.
            /// </summary>
            F00_000_EyeHighlight_00_EYE,
            /// <summary>
            /// This is the only key among the first eight that sets a matcap, /Matcaps/Matcap_Rim.
            /// Every body and clothing entry below uses that same matcap path, while the other
            /// seven face-group entries pass null.
            /// </summary>
            F00_000_Face_00_SKIN,
            /// <summary>
            /// For each face-group key, the prototype id is "Giselle/" followed by the key name,
            /// here Giselle/F00_000_FaceMouth_00_FACE. Some clothing entries below break this rule.
            /// </summary>
            F00_000_FaceMouth_00_FACE,
            /// <summary>
            /// This is the last face-group key, with value 7. The eight keys from value 0 to 7 all
            /// list FaceEditor and all keep their asset files under F00/F00_Face/F00_Face.
            /// </summary>
            F00_000_EyeWhite_00_EYE,
            /// <summary>
            /// This is the first F00_001 key, with value 8. From here, each asset path is two
            /// concatenated literals that join into one string: a folder that repeats
            /// F00_001_01_Accessory, then the file name with the _01 variant. It uses the label
            /// Cloth_Accessory, the Matcap_Rim matcap and ClothingEditor.
            /// </summary>
            F00_001_Accessory_01_CLOTH,
            /// <summary>
            /// This key has its own asset path and UV guide, F00_001_AccessoryNeck_01_uv. It reuses
            /// the prototype id Giselle/F00_001_Accessory_01_CLOTH, the diffuse texture and the
            /// label Cloth_Accessory from the key above. Those three fields therefore hold the same
            /// values for both materials; only the key, asset path and UV guide differ.
            /// </summary>
            F00_001_AccessoryNeck_01_CLOTH,
            /// <summary>
            /// This key's asset file sits in the AccessoryNeck folder, and it reuses the
            /// AccessoryNeck UV guide. Its prototype id, texture and label also match
            /// F00_001_Accessory_01_CLOTH. Three keys thus share one prototype id: inverting the
            /// table into a Dictionary keyed by prototype id would throw on the second of them.
            /// </summary>
            F00_001_Accessory_Tie_01_CLOTH,
            /// <summary>
            /// Here the prototype id is again "Giselle/" plus the key name. The label is
            /// Cloth_Bottoms, and the texture and UV guide use the F00_001_Bottoms_01 stem.
            /// </summary>
            F00_001_Bottoms_01_CLOTH,
            /// <summary>
            /// This skin key lists BodyEditor rather than ClothingEditor and uses the label
            /// Body_Naked_Skin. Its ids keep the _00 variant (F00_001_Body_00), while the clothing
            /// keys of the same preset use _01. Its folder is still F00_001_01_Body.
            /// </summary>
            F00_001_Body_00_SKIN,
            /// <summary>
            /// This clothing key uses the label Cloth_Shoes. Its asset folder repeats
            /// F00_001_01_Shoes, and its texture stem is F00_001_Shoes_01.
            /// </summary>
            F00_001_Shoes_01_CLOTH,
            /// <summary>
            /// This is the last F00_001 key, with value 14. The seven F00_001 keys run from 8 to
            /// 14, and this is the last entry whose label uses the readable Cloth_ or Body_ style.
            /// </summary>
            F00_001_Tops_01_CLOTH,
            /// <summary>
            /// This key belongs to the F00_000 preset but is declared after the F00_001 keys, so
            /// its value is 15, not 8. Its label is the key name itself, as in most entries after
            /// it. Its asset folder is F00_000_00_Body, and it lists BodyEditor.
            /// </summary>
            F00_000_Body_00_SKIN,
            /// <summary>
            /// This body key of the F00_002 preset has value 16 and lists BodyEditor. Its texture
            /// and UV guide use the stem F00_002_Body_00, and its prototype id is "Giselle/" plus
            /// the key name.
            /// </summary>
            F00_002_Body_00_SKIN,
            /// <summary>
            /// The key spelling Onepice carries into the label, the asset file name and the
            /// prototype id. The folder and both texture ids spell Onepiece. These strings must be
            /// matched exactly as written, field by field.
            /// </summary>
            F00_002_Onepice_01_CLOTH,
            /// <summary>
            /// This clothing key lists ClothingEditor and the rim matcap. Its prototype id is
            /// Giselle/F00_002_Tops_01_CLOTH, and its texture and UV guide use the F00_002_Tops_01
            /// stem under the F00_002_01_Tops folder.
            /// </summary>
            F00_002_Tops_01_CLOTH,
            /// <summary>
            /// This is the last F00_002 key, with value 19. The F00_002 group has four keys (body,
            /// one-piece, tops and shoes) and no accessory or bottoms keys. Its label equals the
            /// key name.
            /// </summary>
            F00_002_Shoes_01_CLOTH,
            /// <summary>
            /// This is the first F00_003 key, with value 20. The F00_003 group has the same seven
            /// material kinds as F00_001 and the same folder pattern, but uses the key names as
            /// labels instead of Cloth_ or Body_ labels.
            /// </summary>
            F00_003_Accessory_01_CLOTH,
            /// <summary>
            /// As in F00_001, this key reuses the prototype id Giselle/F00_003_Accessory_01_CLOTH
            /// and the diffuse texture of the Accessory key. It keeps its own asset path and the UV
            /// guide F00_003_AccessoryNeck_01_uv.
            /// </summary>
            F00_003_AccessoryNeck_01_CLOTH,
            /// <summary>
            /// Its asset file sits in the AccessoryNeck folder, and it shares the Accessory
            /// prototype id. Unlike F00_001_Accessory_Tie_01_CLOTH, which reuses the AccessoryNeck
            /// UV guide, this key has its own guide, F00_003_Accessory_Tie_01_uv.
            /// </summary>
            F00_003_Accessory_Tie_01_CLOTH,
            /// <summary>
            /// In this group the body key comes before bottoms, while in F00_001 it comes after.
            /// Keys therefore do not line up by a fixed offset: F00_001_Body_00_SKIN is 12 and this
            /// key is 23 (a gap of 11), while the bottoms keys are 11 and 24 (a gap of 13). This
            /// key lists BodyEditor.
            /// </summary>
            F00_003_Body_00_SKIN,
            /// <summary>
            /// This key has value 24 and lists ClothingEditor. Its texture and UV guide use the
            /// F00_003_Bottoms_01 stem under the F00_003_01_Bottoms folder.
            /// </summary>
            F00_003_Bottoms_01_CLOTH,
            /// <summary>
            /// This key has value 25. Its ids follow the F00_003_Shoes_01 stem, and its prototype
            /// id is "Giselle/" plus the key name.
            /// </summary>
            F00_003_Shoes_01_CLOTH,
            /// <summary>
            /// This is the last key, with value 26. A key added after it would get 27 and, like
            /// every key here, needs its own entry in All. Looking it up through the dictionary
            /// indexer without an entry raises KeyNotFoundException.
            /// </summary>
            F00_003_Tops_01_CLOTH,
        }

        /// <summary>
        /// Built once when the class is first used. The dictionary is mutable and shared, so any
        /// change made by one caller is seen by every other caller. A duplicate key would throw
        /// during initialization.
        /// </summary>
        public static readonly Dictionary<MaterialKey, BetaMaterialPrototypeInfo> All =
            new Dictionary<MaterialKey, BetaMaterialPrototypeInfo>
            {
                {
                    MaterialKey.F00_000_FaceEyeline_00_FACE,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_Eyeline",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_FaceEyeline_00_FACE.material",
                        prototypeMaterialId: "Giselle/F00_000_FaceEyeline_00_FACE",
                        diffuseTextureId: "Giselle/Textures/F00_000_FaceEyeline_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_FaceEyeline_00_uv",
                        matcapTextureId: null,
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_FaceEyelash_00_FACE,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_EyeLash",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_FaceEyelash_00_FACE.material",
                        prototypeMaterialId: "Giselle/F00_000_FaceEyelash_00_FACE",
                        diffuseTextureId: "Giselle/Textures/F00_000_FaceEyelash_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_FaceEyelash_00_uv",
                        matcapTextureId: null,
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_FaceBrow_00_FACE,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_EyeBrow",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_FaceBrow_00_FACE.material",
                        prototypeMaterialId: "Giselle/F00_000_FaceBrow_00_FACE",
                        diffuseTextureId: "Giselle/Textures/F00_000_FaceBrow_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_FaceBrow_00_uv",
                        matcapTextureId: null,
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_EyeIris_00_EYE,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_EyeIris",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_EyeIris_00_EYE.material",
                        prototypeMaterialId: "Giselle/F00_000_EyeIris_00_EYE",
                        diffuseTextureId: "Giselle/Textures/F00_000_EyeIris_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_EyeIris_00_uv",
                        matcapTextureId: null,
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_EyeHighlight_00_EYE,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_EyeHighlight",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_EyeHighlight_00_EYE.material",
                        prototypeMaterialId: "Giselle/F00_000_EyeHighlight_00_EYE",
                        diffuseTextureId: "Giselle/Textures/F00_000_EyeHighlight_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_EyeHighlight_00_uv",
                        matcapTextureId: null,
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_Face_00_SKIN,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_Skin",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_Face_00_SKIN.material",
                        prototypeMaterialId: "Giselle/F00_000_Face_00_SKIN",
                        diffuseTextureId: "Giselle/Textures/F00_000_Face_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_Face_00_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_FaceMouth_00_FACE,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_Mouth",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_FaceMouth_00_FACE.material",
                        prototypeMaterialId: "Giselle/F00_000_FaceMouth_00_FACE",
                        diffuseTextureId: "Giselle/Textures/F00_000_FaceMouth_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_FaceMouth_00_uv",
                        matcapTextureId: null,
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_EyeWhite_00_EYE,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Face_EyeWhite",
                        materialAssetPath: "F00/F00_Face/F00_Face/F00_000_00_EyeWhite_00_EYE.material",
                        prototypeMaterialId: "Giselle/F00_000_EyeWhite_00_EYE",
                        diffuseTextureId: "Giselle/Textures/F00_000_EyeWhite_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_EyeWhite_00_uv",
                        matcapTextureId: null,
                        editors: new[] {"FaceEditor"}
                    )
                },
                {
                    MaterialKey.F00_001_Accessory_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Cloth_Accessory",
                        materialAssetPath: "F00/F00_001_01_Accessory/F00_001_01_Accessory/" +
                                           "F00_001_01_Accessory_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_001_Accessory_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_001_Accessory_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_001_Accessory_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_001_AccessoryNeck_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Cloth_Accessory",
                        materialAssetPath: "F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/" +
                                           "F00_001_01_AccessoryNeck_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_001_Accessory_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_001_Accessory_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_001_AccessoryNeck_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_001_Accessory_Tie_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Cloth_Accessory",
                        materialAssetPath: "F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/" +
                                           "F00_001_01_Accessory_Tie_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_001_Accessory_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_001_Accessory_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_001_AccessoryNeck_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_001_Bottoms_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Cloth_Bottoms",
                        materialAssetPath: "F00/F00_001_01_Bottoms/F00_001_01_Bottoms/" +
                                           "F00_001_01_Bottoms_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_001_Bottoms_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_001_Bottoms_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_001_Bottoms_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_001_Body_00_SKIN,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Body_Naked_Skin",
                        materialAssetPath: "F00/F00_001_01_Body/F00_001_01_Body/" +
                                           "F00_001_01_Body_00_SKIN.material",
                        prototypeMaterialId: "Giselle/F00_001_Body_00_SKIN",
                        diffuseTextureId: "Giselle/Textures/F00_001_Body_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_001_Body_00_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"BodyEditor"}
                    )
                },
                {
                    MaterialKey.F00_001_Shoes_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Cloth_Shoes",
                        materialAssetPath: "F00/F00_001_01_Shoes/F00_001_01_Shoes/" +
                                           "F00_001_01_Shoes_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_001_Shoes_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_001_Shoes_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_001_Shoes_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_001_Tops_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "Cloth_Tops",
                        materialAssetPath: "F00/F00_001_01_Tops/F00_001_01_Tops/" +
                                           "F00_001_01_Tops_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_001_Tops_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_001_Tops_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_001_Tops_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_000_Body_00_SKIN,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_000_Body_00_SKIN",
                        materialAssetPath: "F00/F00_000_00_Body/F00_000_00_Body/" +
                                           "F00_000_00_Body_00_SKIN.material",
                        prototypeMaterialId: "Giselle/F00_000_Body_00_SKIN",
                        diffuseTextureId: "Giselle/Textures/F00_000_Body_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_000_Body_00_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"BodyEditor"}
                    )
                },
                {
                    MaterialKey.F00_002_Body_00_SKIN,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_002_Body_00_SKIN",
                        materialAssetPath: "F00/F00_002_01_Body/F00_002_01_Body/" +
                                           "F00_002_02_Body_00_SKIN.material",
                        prototypeMaterialId: "Giselle/F00_002_Body_00_SKIN",
                        diffuseTextureId: "Giselle/Textures/F00_002_Body_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_002_Body_00_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"BodyEditor"}
                    )
                },
                {
                    MaterialKey.F00_002_Onepice_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_002_Onepice_01_CLOTH",
                        materialAssetPath: "F00/F00_002_01_Onepiece/F00_002_01_Onepiece/" +
                                           "F00_002_01_Onepice_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_002_Onepice_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_002_Onepiece_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_002_Onepiece_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_002_Tops_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_002_Onepice_01_CLOTH",
                        materialAssetPath: "F00/F00_002_01_Tops/F00_002_01_Tops/" +
                                           "F00_002_01_Tops_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_002_Tops_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_002_Tops_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_002_Tops_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_002_Shoes_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_002_Shoes_01_CLOTH",
                        materialAssetPath: "F00/F00_002_01_Shoes/F00_002_01_Shoes/" +
                                           "F00_002_01_Shoes_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_002_Shoes_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_002_Shoes_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_002_Shoes_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_003_Accessory_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_003_Accessory_01_CLOTH",
                        materialAssetPath: "F00/F00_003_01_Accessory/F00_003_01_Accessory/" +
                                           "F00_003_01_Accessory_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_003_Accessory_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_003_Accessory_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_003_Accessory_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_003_AccessoryNeck_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_003_AccessoryNeck_01_CLOTH",
                        materialAssetPath: "F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/" +
                                           "F00_003_01_AccessoryNeck_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_003_Accessory_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_003_Accessory_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_003_AccessoryNeck_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_003_Accessory_Tie_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_003_Accessory_Tie_01_CLOTH",
                        materialAssetPath: "F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/" +
                                           "F00_003_01_Accessory_Tie_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_003_Accessory_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_003_Accessory_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_003_Accessory_Tie_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_003_Body_00_SKIN,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_003_Body_00_SKIN",
                        materialAssetPath: "F00/F00_003_01_Body/F00_003_01_Body/" +
                                           "F00_003_01_Body_00_SKIN.material",
                        prototypeMaterialId: "Giselle/F00_003_Body_00_SKIN",
                        diffuseTextureId: "Giselle/Textures/F00_003_Body_00",
                        uvGuideTextureId: "Giselle/UVGuides/F00_003_Body_00_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"BodyEditor"}
                    )
                },
                {
                    MaterialKey.F00_003_Bottoms_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_003_Bottoms_01_CLOTH",
                        materialAssetPath: "F00/F00_003_01_Bottoms/F00_003_01_Bottoms/" +
                                           "F00_003_01_Bottoms_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_003_Bottoms_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_003_Bottoms_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_003_Bottoms_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_003_Shoes_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_003_Shoes_01_CLOTH",
                        materialAssetPath: "F00/F00_003_01_Shoes/F00_003_01_Shoes/" +
                                           "F00_003_01_Shoes_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_003_Shoes_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_003_Shoes_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_003_Shoes_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
                {
                    MaterialKey.F00_003_Tops_01_CLOTH,
                    new BetaMaterialPrototypeInfo(
                        billboard: "F00_003_Tops_01_CLOTH",
                        materialAssetPath: "F00/F00_003_01_Tops/F00_003_01_Tops/" +
                                           "F00_003_01_Tops_01_CLOTH.material",
                        prototypeMaterialId: "Giselle/F00_003_Tops_01_CLOTH",
                        diffuseTextureId: "Giselle/Textures/F00_003_Tops_01",
                        uvGuideTextureId: "Giselle/UVGuides/F00_003_Tops_01_uv",
                        matcapTextureId: "/Matcaps/Matcap_Rim",
                        editors: new[] {"ClothingEditor"}
                    )
                },
            };
    }
}
