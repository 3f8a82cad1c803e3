/*
 * Builds and holds the blend-shape synthesis tables for the face mesh and a separate eye-extra
 * mesh, and converts them to and from their protobuf form. Setup or SetupWithCurrentType picks the
 * variant (F00 or M00, falling back to F00). SetupFace then snapshots the current face table,
 * clears it and re-creates its synthesized keys, carrying base-source weights over from the
 * snapshot where a key already existed; SetupEyeExtra rebuilds its table from scratch. Synthesized
 * keys come in two kinds: part keys made of weighted base blend shapes, and set keys that name
 * other synthesized keys. Neither the protobuf constructor, FromProtobuf nor cloning runs setup,
 * so tables stay as stored until a setup call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;

using ModelVariantType = CyveZo.Common.Types.ModelVariant.ModelVariantType;

namespace CyveZo.Common.SpecificTypes
{
    // NOTE: この型はプロパティとして持っているCommon.Types.BlendShapeSynthesisの `ENSURE_` で始まって `CloneDeep()` をされないメソッドはパフォーマンス上の理由
    //       からViewModelに直接バインドすることを意図しています。
    //       また、クローンされないメソッドはUndo/Syncedの使用や、Undo/Syncedを考慮した上でのfoldやplusの使用を、して良いものとしています。
    public sealed class BlendShapeSynthesisParameters : IProtobufConvertibleObject<Protobuf.Specifics.BlendShapeSynthesisParameters>
    {
        /// <summary>
        /// Eyebrow base shapes, one F00 and one M00 shape per expression, 10 entries; there is no
        /// Neutral entry, so an Eyebrow.Neutral part key never gets a default weight of 100.
        /// </summary>
        public static readonly string[] s_baseEyebrowKeys = new[]
        {
            "BlendShape.N00_Face.F00.Eyebrow.Angry",
            "BlendShape.N00_Face.M00.Eyebrow.Angry",
            "BlendShape.N00_Face.F00.Eyebrow.Fun",
            "BlendShape.N00_Face.M00.Eyebrow.Fun",
            "BlendShape.N00_Face.F00.Eyebrow.Joy",
            "BlendShape.N00_Face.M00.Eyebrow.Joy",
            "BlendShape.N00_Face.F00.Eyebrow.Sorrow",
            "BlendShape.N00_Face.M00.Eyebrow.Sorrow",
            "BlendShape.N00_Face.F00.Eyebrow.Surprised",
            "BlendShape.N00_Face.M00.Eyebrow.Surprised",
        };

        /// <summary>
        /// Eye base shapes, 25 entries: variant pairs for the expressions plus JoyR, JoyL and
        /// Spread, then N00 shapes shared by both variants, such as Close and the iris and
        /// highlight shapes.
        /// </summary>
        public static readonly string[] s_baseEyeKeys = new[]
        {
            "BlendShape.N00_Face.F00.Eye.Angry",
            "BlendShape.N00_Face.M00.Eye.Angry",
            "BlendShape.N00_Face.F00.Eye.Fun",
            "BlendShape.N00_Face.M00.Eye.Fun",
            "BlendShape.N00_Face.F00.Eye.Joy",
            "BlendShape.N00_Face.M00.Eye.Joy",
            "BlendShape.N00_Face.F00.Eye.JoyR",
            "BlendShape.N00_Face.M00.Eye.JoyR",
            "BlendShape.N00_Face.F00.Eye.JoyL",
            "BlendShape.N00_Face.M00.Eye.JoyL",
            "BlendShape.N00_Face.F00.Eye.Sorrow",
            "BlendShape.N00_Face.M00.Eye.Sorrow",
            "BlendShape.N00_Face.F00.Eye.Surprised",
            "BlendShape.N00_Face.M00.Eye.Surprised",
            "BlendShape.N00_Face.F00.Eye.Spread",
            "BlendShape.N00_Face.M00.Eye.Spread",
            "BlendShape.N00_Face.N00.Eye.Close",
            "BlendShape.N00_Face.N00.Eye.CloseR",
            "BlendShape.N00_Face.N00.Eye.CloseL",
            "BlendShape.N00_Face.N00.Eye.HideIris",
            "BlendShape.N00_Face.N00.Eye.IrisIn",
            "BlendShape.N00_Face.N00.Eye.IrisOpen",
            "BlendShape.N00_Face.N00.Eye.IrisClose",
            "BlendShape.N00_Face.N00.Eye.IrisCat",
            "BlendShape.N00_Face.N00.Eye.HideHighlight",
        };

        /// <summary>
        /// Mouth and tooth base shapes, 47 entries: variant pairs for the six expressions and the
        /// A, I, U, E, O vowels, then N00 mouth and tooth shapes.
        /// </summary>
        private static readonly string[] s_baseMouthKeys = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.Angry",
            "BlendShape.N00_Face.M00.Mouth.Angry",
            "BlendShape.N00_Face.F00.Mouth.Neutral",
            "BlendShape.N00_Face.M00.Mouth.Neutral",
            "BlendShape.N00_Face.F00.Mouth.Fun",
            "BlendShape.N00_Face.M00.Mouth.Fun",
            "BlendShape.N00_Face.F00.Mouth.Joy",
            "BlendShape.N00_Face.M00.Mouth.Joy",
            "BlendShape.N00_Face.F00.Mouth.Sorrow",
            "BlendShape.N00_Face.M00.Mouth.Sorrow",
            "BlendShape.N00_Face.F00.Mouth.Surprised",
            "BlendShape.N00_Face.M00.Mouth.Surprised",
            "BlendShape.N00_Face.F00.Mouth.A",
            "BlendShape.N00_Face.M00.Mouth.A",
            "BlendShape.N00_Face.F00.Mouth.I",
            "BlendShape.N00_Face.M00.Mouth.I",
            "BlendShape.N00_Face.F00.Mouth.U",
            "BlendShape.N00_Face.M00.Mouth.U",
            "BlendShape.N00_Face.F00.Mouth.E",
            "BlendShape.N00_Face.M00.Mouth.E",
            "BlendShape.N00_Face.F00.Mouth.O",
            "BlendShape.N00_Face.M00.Mouth.O",
            "BlendShape.N00_Face.N00.Mouth.Close",
            "BlendShape.N00_Face.N00.Mouth.Small",
            "BlendShape.N00_Face.N00.Mouth.Large",
            "BlendShape.N00_Face.N00.Mouth.Up",
            "BlendShape.N00_Face.N00.Mouth.Down",
            "BlendShape.N00_Face.N00.Mouth.Cat",
            "BlendShape.N00_Face.N00.Mouth.CatUp",
            "BlendShape.N00_Face.N00.Mouth.SkinFung",
            "BlendShape.N00_Face.N00.Mouth.SkinFungR",
            "BlendShape.N00_Face.N00.Mouth.SkinFungL",
            "BlendShape.N00_Face.N00.Tooth.Hide",
            "BlendShape.N00_Face.N00.Tooth.HideLower",
            "BlendShape.N00_Face.N00.Tooth.HideUpper",
            "BlendShape.N00_Face.N00.Tooth.Fung1",
            "BlendShape.N00_Face.N00.Tooth.Fung1Lower",
            "BlendShape.N00_Face.N00.Tooth.Fung1Upper",
            "BlendShape.N00_Face.N00.Tooth.Fung2",
            "BlendShape.N00_Face.N00.Tooth.Fung2Lower",
            "BlendShape.N00_Face.N00.Tooth.Fung2Upper",
            "BlendShape.N00_Face.N00.Tooth.Fung3",
            "BlendShape.N00_Face.N00.Tooth.Fung3Lower",
            "BlendShape.N00_Face.N00.Tooth.Fung3Upper",
            "BlendShape.N00_Face.N00.Tooth.Short",
            "BlendShape.N00_Face.N00.Tooth.ShortLower",
            "BlendShape.N00_Face.N00.Tooth.ShortUpper",
        };

        /// <summary>
        /// All 82 base keys in eyebrow, eye, mouth order, used as candidates by Spread, Close and
        /// the vowel keys. Static initializers run in declaration order, so this must stay below
        /// the three arrays it joins, or Concat would receive null.
        /// </summary>
        private static readonly string[] s_baseKeys = s_baseEyebrowKeys
            .Concat(s_baseEyeKeys)
            .Concat(s_baseMouthKeys)
            .ToArray();

        /// <summary>
        /// Pairs of (base compat key, physical key) that are passed through one to one: each
        /// becomes a synthesized key whose only base source is that base key at weight 100, 32
        /// entries.
        /// </summary>
        private static readonly (string, string)[] s_synthesizedAsIsPartKeys = new[]
        {
            ("BlendShape.N00_Face.N00.Eye.IrisIn", "Fcl_EYE_Iris_In"),
        ("BlendShape.N00_Face.N00.Eye.HideIris", "Fcl_EYE_Iris_Hide"),
        ("BlendShape.N00_Face.N00.Eye.IrisClose", "Fcl_EYE_Iris_Close"),
        ("BlendShape.N00_Face.N00.Eye.IrisOpen", "Fcl_EYE_Iris_Open"),
        ("BlendShape.N00_Face.N00.Eye.IrisCat", "Fcl_EYE_Iris_Cat"),
        ("BlendShape.N00_Face.N00.Eye.HideHighlight", "Fcl_EYE_Highlight_Hide"),
        ("BlendShape.N00_Face.N00.Eye.Extra", "Fcl_EYE_Extra"),
        ("BlendShape.N00_Face.N00.Mouth.Close", "Fcl_MTH_Close"),
        ("BlendShape.N00_Face.N00.Mouth.Up", "Fcl_MTH_Up"),
        ("BlendShape.N00_Face.N00.Mouth.Down", "Fcl_MTH_Down"),
        ("BlendShape.N00_Face.N00.Mouth.Cat", "Fcl_MTH_Cat"),
        ("BlendShape.N00_Face.N00.Mouth.CatUp", "Fcl_MTH_Cat_Up"),
        ("BlendShape.N00_Face.N00.Mouth.Small", "Fcl_MTH_Small"),
        ("BlendShape.N00_Face.N00.Mouth.Large", "Fcl_MTH_Large"),
        ("BlendShape.N00_Face.N00.Mouth.SkinFung", "Fcl_MTH_SkinFung"),
        ("BlendShape.N00_Face.N00.Mouth.SkinFungR", "Fcl_MTH_SkinFung_R"),
        ("BlendShape.N00_Face.N00.Mouth.SkinFungL", "Fcl_MTH_SkinFung_L"),
        ("BlendShape.N00_Face.N00.Tooth.Hide", "Fcl_HA_Hide"),
        ("BlendShape.N00_Face.N00.Tooth.HideLower", "Fcl_HA_Hide_Low"),
        ("BlendShape.N00_Face.N00.Tooth.HideUpper", "Fcl_HA_Hide_Up"),
        ("BlendShape.N00_Face.N00.Tooth.Fung1", "Fcl_HA_Fung1"),
        ("BlendShape.N00_Face.N00.Tooth.Fung1Lower", "Fcl_HA_Fung1_Low"),
        ("BlendShape.N00_Face.N00.Tooth.Fung1Upper", "Fcl_HA_Fung1_Up"),
        ("BlendShape.N00_Face.N00.Tooth.Fung2", "Fcl_HA_Fung2"),
        ("BlendShape.N00_Face.N00.Tooth.Fung2Lower", "Fcl_HA_Fung2_Low"),
        ("BlendShape.N00_Face.N00.Tooth.Fung2Upper", "Fcl_HA_Fung2_Up"),
        ("BlendShape.N00_Face.N00.Tooth.Fung3", "Fcl_HA_Fung3"),
        ("BlendShape.N00_Face.N00.Tooth.Fung3Lower", "Fcl_HA_Fung3_Low"),
        ("BlendShape.N00_Face.N00.Tooth.Fung3Upper", "Fcl_HA_Fung3_Up"),
        ("BlendShape.N00_Face.N00.Tooth.Short", "Fcl_HA_Short"),
        ("BlendShape.N00_Face.N00.Tooth.ShortLower", "Fcl_HA_Short_Low"),
        ("BlendShape.N00_Face.N00.Tooth.ShortUpper", "Fcl_HA_Short_Up"),
        };

        /// <summary>
        /// Expressions that get an All set key and one part key per part; their order here is the
        /// order in which those keys are set.
        /// </summary>
        private static readonly string[] s_expressions = new[]
        {
            "Neutral",
            "Angry",
            "Fun",
            "Joy",
            "Sorrow",
            "Surprised",
        };

        /// <summary>
        /// Face table rebuilt in place by SetupFace; set keys and part keys live together in it.
        /// </summary>
        public BlendShapeSynthesis FacePartBlendShapeSynthesis { get; private set; }
        /// <summary>
        /// Eye-extra table; SetupEyeExtra puts a single pass-through key in it.
        /// </summary>
        public BlendShapeSynthesis EyeExtraPartBlendShapeSynthesis { get; private set; }
        /// <summary>
        /// Variant as stored; SetupWithCurrentType reads it but never writes the F00 fallback back
        /// into it.
        /// </summary>
        public string BlendShapeSynthesisType { get; private set; }
        /// <summary>
        /// Empty tables and an empty type; a later SetupWithCurrentType would log a warning and
        /// build F00 keys.
        /// </summary>
        public BlendShapeSynthesisParameters()
        {
            FacePartBlendShapeSynthesis = new BlendShapeSynthesis();
            EyeExtraPartBlendShapeSynthesis = new BlendShapeSynthesis();
            BlendShapeSynthesisType = string.Empty;
        }
        /// <summary>
        /// Restores stored state without running setup; the type string is kept even if it is
        /// neither F00 nor M00.
        /// </summary>
        public BlendShapeSynthesisParameters(int schemaVersion, Protobuf.Specifics.BlendShapeSynthesisParameters serialized)
        {
            FacePartBlendShapeSynthesis = new BlendShapeSynthesis(schemaVersion, serialized.FacePartBlendShapeSynthesis);
            EyeExtraPartBlendShapeSynthesis = new BlendShapeSynthesis(schemaVersion, serialized.EyeExtraPartBlendShapeSynthesis);
            BlendShapeSynthesisType = serialized.BlendShapeSynthesisType;
        }

        /// <summary>
        /// The type is stored first so that SetupWithCurrentType reads the new value.
        /// </summary>
        public void Setup(string blendShapeSynthesisType)
        {
            BlendShapeSynthesisType = blendShapeSynthesisType;
            SetupWithCurrentType();
        }

        /// <summary>
        /// Rebuilds both tables for the stored type. Only F00 and M00 pass through; any other
        /// value, including the empty string, logs a warning and is replaced by F00 for this build
        /// alone.
        /// </summary>
        public void SetupWithCurrentType()
        {
            string blendShapeSynthesisType;
            switch (BlendShapeSynthesisType)
            {
                case ModelVariantType.F00:
                case ModelVariantType.M00:
                    blendShapeSynthesisType = BlendShapeSynthesisType;
                    break;
                default:
                    Debug.LogWarning($"Unknown blend shape synthesis type: {BlendShapeSynthesisType}, fallback to {ModelVariantType.F00}");
                    blendShapeSynthesisType = ModelVariantType.F00;
                    break;
            }

            SetupFace(blendShapeSynthesisType);
            SetupEyeExtra(blendShapeSynthesisType);
        }

        /// <summary>
        /// Rebuilds the face table in place, so a reference already taken from
        /// FacePartBlendShapeSynthesis keeps pointing at the live table. Six All set keys, 18 part
        /// expression keys, Eye JoyR and JoyL, Eye Spread, three Close keys, five vowel keys and 32
        /// pass-through keys make 67 SetKey calls.
        /// </summary>
        private void SetupFace(string blendShapeSynthesisType)
        {
            var destinationBlendShapeSynthesis = FacePartBlendShapeSynthesis;
            // The snapshot must be taken before Clear; without it the weights to inherit would
            // already be gone when GetInheritedKeys looks them up.
            var sourceBlendShapeSynthesis = FacePartBlendShapeSynthesis.CloneDeep();
            destinationBlendShapeSynthesis.Clear();

            // Set keys name the part keys of the same expression by string, e.g. All.Joy refers to
            // Eyebrow.Joy, Eye.Joy and Mouth.Joy, which the loop below creates; set keys inherit
            // nothing from the snapshot.
            foreach (var expression in s_expressions)
            {
                EnsureExpressionSetKeys
                (
                    destinationBlendShapeSynthesis,
                    expression,
                    isExported: true,
                    isRequiredByEditMode: true
                );
            }

            // Each entry is (part name used in compat keys, short part name used in physical keys,
            // base shapes offered as candidates).
            var partNameKeyDefinitionsForParts = new[]
            {
                ("Eyebrow", "BRW", s_baseEyebrowKeys),
                ("Eye", "EYE", s_baseEyeKeys),
                ("Mouth", "MTH", s_baseMouthKeys),
            };

            foreach (var (part, shortPart, baseKeys) in partNameKeyDefinitionsForParts)
            {
                foreach (var expression in s_expressions)
                {
                    // Trace: Eyebrow or Eye with Neutral makes both flags true and so isExported
                    // false; Mouth with Neutral makes both false and isExported true; every other
                    // expression gives false and isExported true.
                    var enableDefaultForNeutralOnly = expression == "Neutral" && part != "Mouth";
                    var enableDefaultForBaseOnly = !(expression == "Neutral" && part == "Mouth") && enableDefaultForNeutralOnly;
                    // E.g. Mouth, Joy and F00 give compat key
                    // BlendShape.Synthesized.N00_Face.N00.Mouth.Joy, physical key Fcl_MTH_Joy and
                    // default key BlendShape.N00_Face.F00.Mouth.Joy, chosen among the 47 mouth
                    // candidates.
                    EnsureExpressionPartKeysWithInheritance
                    (
                        destinationBlendShapeSynthesis,
                        sourceBlendShapeSynthesis,
                        compatExpression: expression,
                        physicalExpression: expression,
                        modelVariantType: blendShapeSynthesisType,
                        compatPart: part,
                        physicalPart: shortPart,
                        isExported: !enableDefaultForBaseOnly,
                        isRequiredByEditMode: false,
                        candidateKeys: baseKeys
                    );

                    // Eye Joy also gets one-sided keys; the compat name JoyR matches the base
                    // list, while the physical name takes an underscore, giving Fcl_EYE_Joy_R.
                    if (part == "Eye" && expression == "Joy")
                    {
                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis,
                            sourceBlendShapeSynthesis,
                            compatExpression: "JoyR",
                            physicalExpression: "Joy_R",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: false,
                            candidateKeys: s_baseEyeKeys
                        );

                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis,
                            sourceBlendShapeSynthesis,
                            compatExpression: "JoyL",
                            physicalExpression: "Joy_L",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: false,
                            candidateKeys: s_baseEyeKeys
                        );
                    }
                }

                // Extra keys per part, added after that part's expressions; Eyebrow has none and
                // falls to default.
                switch (part)
                {
                    case "Eye":
                        // Spread uses the selected variant but all 82 base keys as candidates, not
                        // only the eye keys.
                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis,
                            sourceBlendShapeSynthesis,
                            compatExpression: "Spread",
                            physicalExpression: "Spread",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: false,
                            candidateKeys: s_baseKeys
                        );

                        // Close keys use N00 because the closing shapes exist only as N00 base
                        // keys; with F00 the default key F00.Eye.Close would match no candidate
                        // and every weight would start at 0.
                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis,
                            sourceBlendShapeSynthesis,
                            compatExpression: "Close",
                            physicalExpression: "Close",
                            modelVariantType: ModelVariantType.N00,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        // Compat CloseL maps to physical Fcl_EYE_Close_L, the same underscore rule
                        // as JoyL.
                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis,
                            sourceBlendShapeSynthesis,
                            compatExpression: "CloseL",
                            physicalExpression: "Close_L",
                            modelVariantType: ModelVariantType.N00,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis,
                            sourceBlendShapeSynthesis,
                            compatExpression: "CloseR",
                            physicalExpression: "Close_R",
                            modelVariantType: ModelVariantType.N00,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        break;
                    case "Mouth":
                        // Vowel keys are required by edit mode and take all base keys as
                        // candidates; A with F00 starts with BlendShape.N00_Face.F00.Mouth.A at
                        // 100 and every other key at 0.
                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis, 
                            sourceBlendShapeSynthesis,
                            compatExpression: "A",
                            physicalExpression: "A",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis, 
                            sourceBlendShapeSynthesis,
                            compatExpression: "I",
                            physicalExpression: "I",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis, 
                            sourceBlendShapeSynthesis,
                            compatExpression: "U",
                            physicalExpression: "U",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis, 
                            sourceBlendShapeSynthesis,
                            compatExpression: "E",
                            physicalExpression: "E",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        EnsureExpressionPartKeysWithInheritance
                        (
                            destinationBlendShapeSynthesis, 
                            sourceBlendShapeSynthesis,
                            compatExpression: "O",
                            physicalExpression: "O",
                            modelVariantType: blendShapeSynthesisType,
                            compatPart: part,
                            physicalPart: shortPart,
                            isExported: true,
                            isRequiredByEditMode: true,
                            candidateKeys: s_baseKeys
                        );

                        break;
                    // Eyebrow lands here; continue only moves on to the next part.
                    default:
                        continue;
                }
            }

            // Pass-through keys are rebuilt at weight 100 on every setup instead of being
            // inherited from the snapshot; only Eye.Extra is marked as required by edit mode.
            foreach (var (compatKey, physicalKey) in s_synthesizedAsIsPartKeys)
            {
                EnsurePartKeysAsIs
                (
                    destinationBlendShapeSynthesis,
                    compatKey: compatKey,
                    physicalKey: physicalKey,
                    isExported: true,
                    isRequiredByEditMode: compatKey == "BlendShape.N00_Face.N00.Eye.Extra"
                );
            }

            // Logs the base key count (82), then every compat key now in the face table, one per
            // line.
            Debug.Log($"{s_baseKeys.Length}");
            Debug.Log(string.Join("\n", destinationBlendShapeSynthesis.SynthesizedKeys.Values.Select(s => s.CompatKey)) ?? string.Empty);
        }

        /// <summary>
        /// Rebuilds the eye-extra table with no snapshot, so its one key is set to the base shape
        /// BlendShape.N00_EyeExtra.On at weight 100 on every call.
        /// </summary>
        private void SetupEyeExtra(string blendShapeSynthesisType)
        {
            var destinationBlendShapeSynthesis = EyeExtraPartBlendShapeSynthesis;
            destinationBlendShapeSynthesis.Clear();

            EnsurePartKeysAsIs
            (
                destinationBlendShapeSynthesis,
                compatKey: "BlendShape.N00_EyeExtra.On",
                physicalKey: "EyeExtra_On",
                isExported: true,
                isRequiredByEditMode: true
            );
        }

        /// <summary>
        /// Makes a part key whose only base source is the given base key at 100; e.g.
        /// BlendShape.N00_Face.N00.Mouth.Cat becomes BlendShape.Synthesized.N00_Face.N00.Mouth.Cat
        /// with physical key Fcl_MTH_Cat.
        /// </summary>
        private static void EnsurePartKeysAsIs
        (
            BlendShapeSynthesis destinationBlendShapeSynthesis,
            string compatKey,
            string physicalKey,
            bool isExported,
            bool isRequiredByEditMode
        )
        {
            var keyValues = new OrderedDictionary<string, float>();
            keyValues.AddLast(compatKey, 100f);
            var synthesizedKey = compatKey.Replace("BlendShape.", "BlendShape.Synthesized.");
            EnsurePartKeys
            (
                destinationBlendShapeSynthesis,
                compatKey: synthesizedKey,
                physicalKey: physicalKey,
                isExported: isExported,
                isRequiredByEditMode: isRequiredByEditMode,
                keyValues: keyValues
            );
        }

        /// <summary>
        /// Builds the three names from part and expression: the compat part and expression go into
        /// both the compat key and the default key, while the short part and physical expression
        /// form the physical key.
        /// </summary>
        private static void EnsureExpressionPartKeysWithInheritance
        (
            BlendShapeSynthesis destinationBlendShapeSynthesis,
            BlendShapeSynthesis sourceBlendShapeSynthesis,
            string compatExpression,
            string physicalExpression,
            string modelVariantType,
            string compatPart,
            string physicalPart,
            bool isExported,
            bool isRequiredByEditMode,
            IEnumerable<string> candidateKeys
        )
        {
            EnsurePartKeysWithInheritance
            (
                destinationBlendShapeSynthesis,
                sourceBlendShapeSynthesis,
                compatKey: $"BlendShape.Synthesized.N00_Face.N00.{compatPart}.{compatExpression}",
                physicalKey: $"Fcl_{physicalPart}_{physicalExpression}",
                isExported: isExported,
                isRequiredByEditMode: isRequiredByEditMode,
                candidateKeys: candidateKeys,
                defaultEnabledKeys: new[]
                {
                    $"BlendShape.N00_Face.{modelVariantType}.{compatPart}.{compatExpression}",
                }
            );
        }

        /// <summary>
        /// Part key whose weights come from the snapshot through GetInheritedKeys before it is
        /// written into the destination.
        /// </summary>
        private static void EnsurePartKeysWithInheritance
        (
            BlendShapeSynthesis destinationBlendShapeSynthesis,
            BlendShapeSynthesis sourceBlendShapeSynthesis,
            string compatKey,
            string physicalKey,
            bool isExported,
            bool isRequiredByEditMode,
            IEnumerable<string> candidateKeys,
            IEnumerable<string> defaultEnabledKeys
        )
        {
            var keyValues = GetInheritedKeys
            (
                sourceBlendShapeSynthesis,
                compatKey,
                candidateKeys,
                defaultEnabledKeys
            );

            EnsurePartKeys
            (
                destinationBlendShapeSynthesis,
                compatKey: compatKey,
                physicalKey: physicalKey,
                isExported: isExported,
                isRequiredByEditMode: isRequiredByEditMode,
                keyValues: keyValues
            );
        }

        /// <summary>
        /// Returns one weight per candidate key. With no earlier key under compatKey, defaults
        /// apply: 100 for a candidate in defaultEnabledKeys, 0 otherwise. With an earlier key, each
        /// candidate takes its earlier base-source weight or 0, defaults are ignored, and earlier
        /// base sources that are not candidates are dropped.
        /// </summary>
        private static OrderedDictionary<string, float> GetInheritedKeys
        (
            BlendShapeSynthesis blendShapeSynthesis,
            string compatKey,
            IEnumerable<string> candidateKeys,
            IEnumerable<string> defaultEnabledKeys
        )
        {
            var candidateKeysNormalized = candidateKeys.ToArray();
            // A set gives one lookup per candidate instead of a scan of the defaults.
            var defaultEnabledKeysMap = new HashSet<string>(defaultEnabledKeys);
            var keyValues = new OrderedDictionary<string, float>();
            // E.g. on first setup with F00, Eyebrow.Angry yields F00.Eyebrow.Angry at 100 and the
            // other nine eyebrow keys at 0; a default that is not a candidate, such as
            // F00.Eyebrow.Neutral, leaves every weight at 0.
            if (!blendShapeSynthesis.SynthesizedKeys.TryGetValue(compatKey, out var synthesizedKey))
            {
                foreach (var candidateKey in candidateKeysNormalized)
                {
                    keyValues.AddLast(candidateKey, defaultEnabledKeysMap.Contains(candidateKey) ? 100f : 0f);
                }

                return keyValues;
            }

            foreach (var candidateKey in candidateKeysNormalized)
            {
                // E.g. an earlier key holding F00.Eyebrow.Angry at 60 keeps 60 here, and a 0 set
                // on the default key stays 0.
                if (synthesizedKey.BaseSources.TryGetValue(candidateKey, out var baseSource))
                {
                    keyValues.AddLast(candidateKey, baseSource.Weight);
                }
                else
                {
                    keyValues.AddLast(candidateKey, 0f);
                }
            }

            return keyValues;
        }

        /// <summary>
        /// Writes a part key with one base source per entry of keyValues and no synthesized
        /// sources.
        /// </summary>
        private static void EnsurePartKeys
        (
            BlendShapeSynthesis blendShapeSynthesis,
            string compatKey,
            string physicalKey,
            bool isExported,
            bool isRequiredByEditMode,
            OrderedDictionary<string, float> keyValues
        )
        {
            var baseSources = keyValues.Select(pair => new BlendShapeSynthesizedKeyBaseSource(pair.Key, pair.Value));
            var synthesizedSources = Enumerable.Empty<BlendShapeSynthesizedKeySynthesizedSource>();

            blendShapeSynthesis.SetKey(new BlendShapeSynthesizedKey(compatKey, physicalKey, isExported, isRequiredByEditMode, baseSources, synthesizedSources));
        }


        /// <summary>
        /// Set key for one expression across all three parts, e.g. Joy gives compat
        /// BlendShape.Synthesized.N00_Face.N00.All.Joy and physical Fcl_ALL_Joy; the names it
        /// references must match those built in EnsureExpressionPartKeysWithInheritance.
        /// </summary>
        private static void EnsureExpressionSetKeys
        (
            BlendShapeSynthesis blendShapeSynthesis,
            string expression,
            bool isExported,
            bool isRequiredByEditMode
        )
        {
            EnsureSetKeys
            (
                blendShapeSynthesis,
                compatKey: $"BlendShape.Synthesized.N00_Face.N00.All.{expression}",
                physicalKey: $"Fcl_ALL_{expression}",
                isExported: isExported,
                isRequiredByEditMode: isRequiredByEditMode,
                synthesizedSourceKeys: new[]
                {
                    $"BlendShape.Synthesized.N00_Face.N00.Eyebrow.{expression}",
                    $"BlendShape.Synthesized.N00_Face.N00.Eye.{expression}",
                    $"BlendShape.Synthesized.N00_Face.N00.Mouth.{expression}",
                }
            );
        }
        
        /// <summary>
        /// Counterpart of EnsurePartKeys: no base sources, and one synthesized source per
        /// referenced key name.
        /// </summary>
        private static void EnsureSetKeys
        (
            BlendShapeSynthesis blendShapeSynthesis,
            string compatKey,
            string physicalKey,
            bool isExported,
            bool isRequiredByEditMode,
            IEnumerable<string> synthesizedSourceKeys
        )
        {
            var baseSources = Enumerable.Empty<BlendShapeSynthesizedKeyBaseSource>();
            var synthesizedSources = synthesizedSourceKeys.Select(synthesizedSourceKey => new BlendShapeSynthesizedKeySynthesizedSource(synthesizedSourceKey));

            blendShapeSynthesis.SetKey(new BlendShapeSynthesizedKey(compatKey, physicalKey, isExported, isRequiredByEditMode, baseSources, synthesizedSources));
        }

        /// <summary>
        /// Serializes both tables and the type as stored, which may be a value that
        /// SetupWithCurrentType would replace with F00.
        /// </summary>
        public Protobuf.Specifics.BlendShapeSynthesisParameters ToProtobuf()
        {
            return new Protobuf.Specifics.BlendShapeSynthesisParameters()
            {
                FacePartBlendShapeSynthesis = FacePartBlendShapeSynthesis.ToProtobuf(),
                EyeExtraPartBlendShapeSynthesis = EyeExtraPartBlendShapeSynthesis.ToProtobuf(),
                BlendShapeSynthesisType = BlendShapeSynthesisType,
            };
        }

        /// <summary>
        /// Assigns new table instances instead of filling the current ones, so references taken
        /// earlier from the properties no longer show this object's state; setup is not run.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.BlendShapeSynthesisParameters serialized)
        {
            FacePartBlendShapeSynthesis = new BlendShapeSynthesis(schemaVersion, serialized.FacePartBlendShapeSynthesis);
            EyeExtraPartBlendShapeSynthesis = new BlendShapeSynthesis(schemaVersion, serialized.EyeExtraPartBlendShapeSynthesis);
            BlendShapeSynthesisType = serialized.BlendShapeSynthesisType;
        }

        /// <summary>
        /// Deep-copies both tables so that edits to the copy do not reach this object; the type
        /// string is immutable and is assigned directly.
        /// </summary>
        public BlendShapeSynthesisParameters CloneSpecificDeep()
        {
            return new BlendShapeSynthesisParameters()
            {
                FacePartBlendShapeSynthesis = FacePartBlendShapeSynthesis.CloneDeep(),
                EyeExtraPartBlendShapeSynthesis = EyeExtraPartBlendShapeSynthesis.CloneDeep(),
                BlendShapeSynthesisType = BlendShapeSynthesisType,
            };
        }
    }
}
