/*
 * Declares the batch actions for the N00 set as public static readonly fields. One literal action
 * maps two named presets, Preset_F and Preset_M, to fixed weights: baseFemale 1 and baseMale 0 for
 * the first, the reverse for the second, each with an empty second dictionary. Each directory
 * action pairs a directory definition (a relative path, sometimes with a true flag) with a group
 * definition from Generators. Most also take convert args that carry the group's type, a
 * definition, and in some cases material or partgroup paths and boolean options. Two properties
 * gather the fields by reflection over this class instead of keeping a hand-written list.
 */
using System.Collections.Generic;
using CyveZo.Common;
using UnityEngine.Scripting;
using trg = CyveZo.TransferableGenerator;
using trg_batch = CyveZo.TransferableGenerator.Batch;
using trg_input_data = CyveZo.TransferableGenerator.InputDatas;
using trg_input_data_convert_args = CyveZo.TransferableGenerator.InputDataConvertArgs;
using trg_dir_def = CyveZo.TransferableGenerator.Batch.DirectoryDefinitions;

namespace CyveZo.TransferableGenerator.N00
{
    /// <summary>
    /// The Preserve attribute from UnityEngine.Scripting stops Unity's managed code stripping from
    /// removing this type. That matters because its fields are read through reflection in the two
    /// properties below, so a stripping pass could otherwise treat them as unreferenced. The fields
    /// are static readonly, so each is built once when the class is initialized and reads values
    /// from Generators at that moment. Several actions reuse a layer name, such as "Tops" for
    /// onepiece, arm accessory and inner top. Every hair action except the base one passes null as
    /// its definition.
    /// </summary>
    [Preserve]
    public static class PartActions
    {
        // * LiteralActionの定義
        // ----------------

        // 固定プリセット
        public static readonly trg_batch.LiteralAction fixedPresetLiteralAction = trg_batch.LiteralAction.Create(
            new (string, IInputData)[] {
                (
                    "Preset_F",
                    new trg_input_data.FixedParameterInputData(
                        new Dictionary<string, float> {
                            { "baseFemale", 1 },
                            { "baseMale", 0}
                        },
                        new Dictionary<string, float> { }
                    )
                ),
                (
                    "Preset_M",
                    new trg_input_data.FixedParameterInputData(
                        new Dictionary<string, float> {
                            { "baseFemale", 0},
                            { "baseMale", 1 }
                        },
                        new Dictionary<string, float> { }
                    )
                )
            },
            Generators.fixedPresetTransferableGroupDef,
            "FixedPreset/N00"
        );

        // * DirectoryActionの定義
        // ----------------
        
        // ボディ 基礎
        public static readonly trg_batch.DirectoryAction defaultBodyDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Body/N00"),
            Generators.AllBaseBodyTransferableGroupDefs
        );

        // ボディ スキン 顔
        public static readonly trg_batch.DirectoryAction skinFaceDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.TextureWithNormalMapDirectoryDef.Create("Skin/Face/N00", true),
            Generators.skinFaceTransferableGroupDef,
            new trg_input_data_convert_args.SkinInputDataConvertArgs(
                Generators.skinFaceTransferableGroupDef.TransferableGroupType,
                Generators.skinFaceDefinition
            )
        );

        // ボディ スキン 顔 ベータ
        public static readonly trg_batch.DirectoryAction skinBetaFaceDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Skin/BetaFace/N00"),
            Generators.skinFaceTransferableGroupDef,
            new trg_input_data_convert_args.SkinInputDataConvertArgs(
                Generators.skinFaceTransferableGroupDef.TransferableGroupType,
                Generators.skinBetaFaceDefinition
            )
        );

        // ボディ スキン ボディ
        public static readonly trg_batch.DirectoryAction skinBodyDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.TextureWithNormalMapDirectoryDef.Create("Skin/Body/N00", true),
            Generators.skinBodyTransferableGroupDef,
            new trg_input_data_convert_args.SkinInputDataConvertArgs(
                Generators.skinBodyTransferableGroupDef.TransferableGroupType,
                Generators.skinBodyDefinition
            )
        );

        // ボディ スキン ボディ ベータ
        public static readonly trg_batch.DirectoryAction skinBetaBodyDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Skin/BetaBody/N00"),
            Generators.skinBodyTransferableGroupDef,
            new trg_input_data_convert_args.SkinInputDataConvertArgs(
                Generators.skinBodyTransferableGroupDef.TransferableGroupType,
                Generators.skinBetaBodyDefinition
            )
        );


        // 目の回り
        public static readonly trg_batch.DirectoryAction eyeSurroundingDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/EyeSurrounding/N00"),
            Generators.eyeSurroundingTransferableGroupDef
        );

        // 瞳
        public static readonly trg_batch.DirectoryAction irisDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/Iris/N00"),
            Generators.irisTransferableGroupDef,
            new trg_input_data_convert_args.IrisTextureInputDataConvertArgs(
                new string[]{
                    // マテリアルIDが変わったらここも直す
                    "F00/F00_Face/F00_Face/F00_000_00_EyeIris_00_EYE.material",
                    "M00/M00_Face/M00_Face/M00_000_00_EyeIris_00_EYE.material"
                },
                Generators.irisTransferableGroupDef.TransferableGroupType,
                Generators.irisTextureAndMaterialDefinition,
                true,
                true
            )
        );

        // 白目
        public static readonly trg_batch.DirectoryAction eyeWhiteDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/EyeWhite/N00"),
            Generators.eyeWhiteTransferableGroupDef,
            new trg_input_data_convert_args.ColorableTextureInputDataConvertArgs(
                new string[]{
                    // マテリアルIDが変わったらここも直す
                    "F00/F00_Face/F00_Face/F00_000_00_EyeWhite_00_EYE.material",
                    "M00/M00_Face/M00_Face/M00_000_00_EyeWhite_00_EYE.material",
                },
                Generators.eyeWhiteTransferableGroupDef.TransferableGroupType,
                Generators.eyeWhiteColorableTextureAndMaterialDefinition,
                false,
                true
            )
        );

        // ハイライト
        public static readonly trg_batch.DirectoryAction eyeHighlightDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/EyeHighlight/N00"),
            Generators.eyeHighlightTransferableGroupDef,
            new trg_input_data_convert_args.ColorableTextureInputDataConvertArgs(
                new string[]{
                    // マテリアルIDが変わったらここも直す
                    "F00/F00_Face/F00_Face/F00_000_00_EyeHighlight_00_EYE.material",
                    "M00/M00_Face/M00_Face/M00_000_00_EyeHighlight_00_EYE.material"
                },
                Generators.eyeHighlightTransferableGroupDef.TransferableGroupType,
                Generators.eyeHighlightColorableTextureAndMaterialDefinition,
                true,
                true
            )
        );

        // アイライン
        public static readonly trg_batch.DirectoryAction eyelineDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/Eyeline/N00"),
            Generators.eyelineTransferableGroupDef,
            new trg_input_data_convert_args.ColorableOverlayTextureInputDataConvertArgs(
                new string[]{
                    // マテリアルIDが変わったらここも直す
                    "F00/F00_Face/F00_Face/F00_000_00_FaceEyeline_00_FACE.material",
                    "M00/M00_Face/M00_Face/M00_000_00_FaceEyeline_00_FACE.material"
                },
                Generators.eyelineTransferableGroupDef.TransferableGroupType,
                Generators.eyelineColorableTextureAndMaterialDefinition,
                true,
                true
            )
        );

        // 睫毛
        public static readonly trg_batch.DirectoryAction eyelashDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/Eyelash/N00"),
            Generators.eyelashTransferableGroupDef,
            new trg_input_data_convert_args.ColorableTextureInputDataConvertArgs(
                new string[]{
                    // マテリアルIDが変わったらここも直す
                    "F00/F00_Face/F00_Face/F00_000_00_FaceEyelash_00_FACE.material",
                    "M00/M00_Face/M00_Face/M00_000_00_FaceEyelash_00_FACE.material"
                },
                Generators.eyelashTransferableGroupDef.TransferableGroupType,
                Generators.eyelashColorableTextureAndMaterialDefinition,
                true,
                true
            )
        );

        // 眉
        public static readonly trg_batch.DirectoryAction eyebrowDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/Eyebrow/N00"),
            Generators.eyebrowTransferableGroupDef,
            new trg_input_data_convert_args.ColorableTextureInputDataConvertArgs(
                new string[]{
                    // マテリアルIDが変わったらここも直す
                    "F00/F00_Face/F00_Face/F00_000_00_FaceBrow_00_FACE.material",
                    "M00/M00_Face/M00_Face/M00_000_00_FaceBrow_00_FACE.material"
                },
                Generators.eyebrowTransferableGroupDef.TransferableGroupType,
                Generators.eyebrowColorableTextureAndMaterialDefinition,
                true,
                true
            )
        );

        // 上瞼
        public static readonly trg_batch.DirectoryAction eyelidDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Face/Eyelid/N00", true),
            Generators.eyelidTransferableGroupDef,
            new trg_input_data_convert_args.SkinOverlayInputDataConvertArgs(
                Generators.eyelidTransferableGroupDef.TransferableGroupType,
                Generators.eyelidSkinOverlayDefinition
            )
        );

        // 鼻
        public static readonly trg_batch.DirectoryAction noseDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/Nose/N00"),
            Generators.noseTransferableGroupDef
        );

        // 口
        public static readonly trg_batch.DirectoryAction mouthDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/Mouth/N00"),
            Generators.mouthTransferableGroupDef,
            new trg_input_data_convert_args.ColorableTextureInputDataConvertArgs(
                new string[]{
                    // マテリアルIDが変わったらここも直す
                    "F00/F00_Face/F00_Face/F00_000_00_FaceMouth_00_FACE.material",
                    "M00/M00_Face/M00_Face/M00_000_00_FaceMouth_00_FACE.material"
                },
                Generators.mouthTransferableGroupDef.TransferableGroupType,
                Generators.mouthColorableTextureAndMaterialDef,
                false,
                true
            )
        );

        // 耳
        public static readonly trg_batch.DirectoryAction earDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/Ear/N00"),
            Generators.earTransferableGroupDef
        );

        // 顔の形
        public static readonly trg_batch.DirectoryAction faceShapeDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.VRoidFileDirectoryDef.Create("Face/FaceShape/N00"),
            Generators.faceShapeTransferableGroupDef
        );

        // 服 上
        public static readonly trg_batch.DirectoryAction topsDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/Tops/N00"),
            Generators.topsTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs("Tops", Generators.topsTransferableGroupDef)
        );

        // 服 下
        public static readonly trg_batch.DirectoryAction bottomsDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/Bottoms/N00"),
            Generators.bottomsTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs("Bottoms", Generators.bottomsTransferableGroupDef)
        );

        // 服 ワンピース
        public static readonly trg_batch.DirectoryAction onepieceDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/Onepiece/N00"),
            Generators.onepieceTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs("Tops", Generators.onepieceTransferableGroupDef)
        );

        // 服 靴
        public static readonly trg_batch.DirectoryAction shoesDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/Shoes/N00"),
            Generators.shoesTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs("Shoes", Generators.shoesTransferableGroupDef)
        );

        // 服 首アクセサリー
        public static readonly trg_batch.DirectoryAction accessoryNeckDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/AccessoryNeck/N00"),
            Generators.accessoryNeckTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs(
                "Accessory_Tie",
                Generators.accessoryNeckTransferableGroupDef
            )
        );

        // 服 腕アクセサリー
        public static readonly trg_batch.DirectoryAction accessoryArmDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/AccessoryArm/N00"),
            Generators.accessoryArmTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs("Tops", Generators.accessoryArmTransferableGroupDef)
        );

        // 服 靴下
        public static readonly trg_batch.DirectoryAction socksDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/Socks/N00"),
            Generators.socksTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs(
                "@@@PLACEHOLDER_SOCKS@@@",
                Generators.socksTransferableGroupDef
            )
        );

        // 服 インナー上
        public static readonly trg_batch.DirectoryAction innerTopDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/InnerTop/N00"),
            Generators.innerTopTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs("Tops", Generators.innerTopTransferableGroupDef)
        );

        // 服 インナー下
        public static readonly trg_batch.DirectoryAction innerBottomDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.ClothingVRoidFileDirectoryDef.Create("Clothing/InnerBottom/N00"),
            Generators.innerBottomTransferableGroupDef,
            new trg_input_data_convert_args.LayeredClothingInputDataConvertArgs("Bottoms", Generators.innerBottomTransferableGroupDef)
        );


        // 鼻の光
        public static readonly trg_batch.DirectoryAction noseLightingDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Overlay/NoseLighting/N00", true),
            Generators.noseLightingTransferableGroupDef,
            new trg_input_data_convert_args.SkinOverlayInputDataConvertArgs(
                Generators.noseLightingTransferableGroupDef.TransferableGroupType,
                Generators.noseLightingSkinOverlayDefinition
            )
        );
        // 口のライン
        public static readonly trg_batch.DirectoryAction mouthLineDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Overlay/MouthLine/N00", true),
            Generators.mouthLineTransferableGroupDef,
            new trg_input_data_convert_args.OverlayInputDataConvertArgs(
                Generators.mouthLineTransferableGroupDef.TransferableGroupType,
                Generators.mouthLineOverlayDefinition,
                true
            )
        );

        // 頬
        public static readonly trg_batch.DirectoryAction cheekDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Overlay/Cheek/N00", true),
            Generators.cheekTransferableGroupDef,
            new trg_input_data_convert_args.OverlayInputDataConvertArgs(
                Generators.cheekTransferableGroupDef.TransferableGroupType,
                Generators.cheekOverlayDefinition,
                true
            )
        );
        // フェイスペイント
        public static readonly trg_batch.DirectoryAction facePaintDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Overlay/FacePaint/N00", true),
            Generators.facePaintTransferableGroupDef,
            new trg_input_data_convert_args.OverlayInputDataConvertArgs(
                Generators.facePaintTransferableGroupDef.TransferableGroupType,
                Generators.facePaintOverlayDefinition,
                false
            )
        );
        // 唇
        public static readonly trg_batch.DirectoryAction lipDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Overlay/Lip/N00", true),
            Generators.lipTransferableGroupDef,
            new trg_input_data_convert_args.OverlayInputDataConvertArgs(
                Generators.lipTransferableGroupDef.TransferableGroupType,
                Generators.lipOverlayDefinition,
                true
            )
        );
        // セーフティ
        public static readonly trg_batch.DirectoryAction safetyDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Overlay/Safety/N00", true),
            Generators.safetyTransferableGroupDef,
            new trg_input_data_convert_args.OverlayInputDataConvertArgs(
                Generators.safetyTransferableGroupDef.TransferableGroupType,
                Generators.safetyOverlayDefinition,
                false
            )
        );

        // 基礎の髪
        public static readonly trg_batch.DirectoryAction baseDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/Base", true), // 基礎の髪は透明を上書きしちゃう
            Generators.baseTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.baseTransferableGroupDef.TransferableGroupType, Generators.baseHairDefinition)
        );

        // 全部の髪
        public static readonly trg_batch.DirectoryAction allHairDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/AllHair"),
            Generators.allHairTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.allHairTransferableGroupDef.TransferableGroupType, null)
        );

        // 背
        public static readonly trg_batch.DirectoryAction backDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/Back"),
            Generators.backTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.backTransferableGroupDef.TransferableGroupType, null)
        );

        // 前髪
        public static readonly trg_batch.DirectoryAction frontDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/Front"),
            Generators.frontTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.frontTransferableGroupDef.TransferableGroupType, null)
        );

        // しばり
        public static readonly trg_batch.DirectoryAction tailDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/Tied"),
            Generators.tiedTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.tiedTransferableGroupDef.TransferableGroupType, null)
        );

        // もみあげ
        public static readonly trg_batch.DirectoryAction sideburnsDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/Sideburns"),
            Generators.sideburnsTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.sideburnsTransferableGroupDef.TransferableGroupType, null)
        );

        // アホ毛
        public static readonly trg_batch.DirectoryAction ahogeDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/Ahoge"),
            Generators.ahogeTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.ahogeTransferableGroupDef.TransferableGroupType, null)
        );

        // ハネ毛
        public static readonly trg_batch.DirectoryAction bunDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.MultipleVRoidFileDirectoryDef.Create("Hair/N00/Hanege"),
                Generators.hanegeTransferableGroupDef,
            new trg_input_data_convert_args.HairInputDataConvertArgs(Generators.hanegeTransferableGroupDef.TransferableGroupType, null)
        );


        // ねこ耳
        public static readonly trg_batch.DirectoryAction catEarDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Attachment/CatEar/N00", true),
            Generators.catEarTransferableGroupDef,
            new trg_input_data_convert_args.AttachmentInputDataConvertArgs(
                // マテリアルIDが変わったらここも直す
                "N00/N00_000_00_Accessory_CatEar.partgroup",
                Generators.catEarTransferableGroupDef.TransferableGroupType,
                Generators.catEarAttachmentDefinition
            )
        );

        // うさぎ耳
        public static readonly trg_batch.DirectoryAction rabbitEarDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.SingleTextureDirectoryDef.Create("Attachment/RabbitEar/N00", true),
            Generators.rabbitEarTransferableGroupDef,
            new trg_input_data_convert_args.AttachmentInputDataConvertArgs(
                // マテリアルIDが変わったらここも直す
                "N00/N00_000_00_Accessory_RabbitEar.partgroup",
                Generators.rabbitEarTransferableGroupDef.TransferableGroupType,
                Generators.rabbitEarAttachmentDefinition
            )
        );

        // メガネロー
        public static readonly trg_batch.DirectoryAction glassesLowDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.GlassesTextureDirectoryDef.Create("Attachment/GlassesLow/N00", true),
            Generators.glassesLowTransferableGroupDef,
            new trg_input_data_convert_args.GlassesInputDataConvertArgs(
                // マテリアルIDが変わったらここも直す
                "N00/N00_000_00_Accessory_GlassesLow.partgroup",
                Generators.glassesLowTransferableGroupDef.TransferableGroupType,
                Generators.glassesLowDefinition
            )
        );
        // メガネハイ
        public static readonly trg_batch.DirectoryAction glassesHighDirectoryAction = trg_batch.DirectoryAction.Create(
            trg_dir_def.GlassesTextureDirectoryDef.Create("Attachment/GlassesHi/N00", true),
            Generators.glassesHiTransferableGroupDef,
            new trg_input_data_convert_args.GlassesInputDataConvertArgs(
                // マテリアルIDが変わったらここも直す
                "N00/N00_000_00_Accessory_GlassesHi.partgroup",
                Generators.glassesHiTransferableGroupDef.TransferableGroupType,
                Generators.glassesHiDefinition
            )
        );

        // * 全部取得する
        // ----------------
        /// <summary>
        /// LiterAction定義の一覧
        /// </summary>
        /// <value>定義の一覧</value>
        public static IReadOnlyCollection<trg_batch.LiteralAction> AllLiteralDefs
        {
            // The getter calls ReflectionUtil with typeof(PartActions) on every read and returns
            // that result; nothing is stored between reads. Which fields appear is decided by that
            // lookup, not by a list kept here. In this class only fixedPresetLiteralAction is
            // declared as a LiteralAction, and it holds both the Preset_F and Preset_M entries. A
            // new preset can therefore go into that array, or into a new field of this type,
            // without editing this getter.
            get
            { return ReflectionUtil.GetAllPublicStaticFieldsOfType<trg_batch.LiteralAction>(typeof(PartActions)); }
        }

        /// <summary>
        /// DirectoryAction定義の一覧
        /// </summary>
        /// <value>定義の一覧</value>
        public static IReadOnlyCollection<trg_batch.DirectoryAction> AllDirectoryDefs
        {
            // Works like AllLiteralDefs but asks the reflection helper for DirectoryAction fields,
            // of which 44 are declared above. These run from defaultBodyDirectoryAction to
            // glassesHighDirectoryAction. The helper runs again on each read. Callers that walk
            // the result several times can hold on to one returned collection instead of reading
            // the property repeatedly. A new directory action becomes part of this result through
            // the lookup over this class's fields, so no registration step is needed besides
            // declaring it here.
            get
            { return ReflectionUtil.GetAllPublicStaticFieldsOfType<trg_batch.DirectoryAction>(typeof(PartActions)); }
        }
    }
}
