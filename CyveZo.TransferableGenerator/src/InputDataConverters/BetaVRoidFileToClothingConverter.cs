/*
 * Turns beta-format clothing files into layered clothing source data: one clothing entry per file,
 * plus optional skin overlay and alpha mask entries built from raw texture bytes.
 * ConvertToClothing first asks GetPartGroup for the group in the file's current clothing set whose
 * N00 id contains the requested pattern. It then reads blend shapes, colours and the image from
 * the file; without a usable set it falls back to GetPresetDefaults, which reads the same values
 * from shared preset storage. Both paths rename old preset ids through partGroupPresetIdToLatest,
 * map them to N00 ids and translate blend shape keys with UpgradeBlendShapeKeyValue. Unmapped
 * blend shape keys are dropped with a warning; other failures throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using CyveZo.Common.Json;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.Protobuf;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;
using AlphaMask = CyveZo.TransferableGenerator.SpecificCollectionGenerators.AlphaMask;
using Clothing = CyveZo.TransferableGenerator.SpecificCollectionGenerators.Clothing;
using TemplateOverlay = CyveZo.TransferableGenerator.SpecificCollectionGenerators.TemplateOverlay;
using Colors = CyveZo.BaseModel.N00.Colors;
using Color = UnityEngine.Color;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    /// <summary>
    /// Every member is static, and the only stored data are static readonly lookup tables and
    /// display names that nothing here writes after initialisation, so calls do not depend on each
    /// other's order.
    /// </summary>
    public static class BetaVRoidFileToClothingConverter
    {
        /// <summary>
        /// Display name for the skin overlay entry built by ConvertToOverlay: a localization key
        /// plus the English text stored as its fallback.
        /// </summary>
        private static readonly LocalizedString s_overlayDisplayName = new LocalizedString()
        {
            LocalizationKey = "Common.Editable.SkinOverlay",
            FallbackString = "Skin Overlay"
        };
        
        /// <summary>
        /// Display name for the skin alpha mask entry built by ConvertToAlphaMask. Unlike the
        /// overlay name it is public, so code outside this class can read it.
        /// </summary>
        public static readonly LocalizedString SkinAlphaMaskDisplayName = new LocalizedString()
        {
            LocalizationKey = "Common.Editable.SkinAlphaMask",
            FallbackString = "Skin Alpha Mask"
        };

        /// <summary>
        /// Entry point. Builds one clothing entry per beta file and, when the input carries them,
        /// one overlay entry and one alpha mask entry, then wraps the three lists in a
        /// LayeredClothingSourceData. Exceptions raised while converting any file, including
        /// ConversionSkippedException from the part group lookup, are not caught here, so one file
        /// that cannot be converted stops the whole conversion and no result is returned.
        /// </summary>
        public static InputDataConverter.Result<ISourceData> Convert(
            BundleContext bundleContext,
            IInputData inputData, 
            IInputDataConvertArgs inputDataConvertArgs, 
            Definition.ITransferableGroupDef transferableGroupDef)
        {
            // Direct cast: any other input type throws InvalidCastException instead of producing a
            // result.
            var clothingInputDataInputData = (ClothingBetaVRoidFileInputData) inputData;
            // The as-cast yields null both for a null argument and for an argument of another
            // type, so both cases are reported as ArgumentNullException.
            var clothingInputDataConvertArgs =
                inputDataConvertArgs as LayeredClothingInputDataConvertArgs ?? throw new ArgumentNullException(nameof(inputDataConvertArgs));
            // The three kinds stay in separate lists because LayeredClothingSourceData takes
            // clothing, overlay and alpha mask entries as distinct collections. A kind with
            // nothing to add is passed as an empty list.
            var clothingSources = new List<LayeredClothingSourceData.TransferableInfo<Clothing.SourceData>>();
            var overlaySources = new List<LayeredClothingSourceData.TransferableInfo<TemplateOverlay.SourceData>>();
            var alphaMaskSources = new List<LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData>>();

            // Files are converted in input order and the clothing list keeps that order. An empty
            // file list yields no clothing entries but still returns a result.
            foreach (var betaVRoidFile in clothingInputDataInputData.BetaVRoidFiles)
            {
                clothingSources.Add(ConvertToClothing(bundleContext, betaVRoidFile, clothingInputDataConvertArgs));
            }

            // The overlay does not depend on the files: null bytes skip it, so the overlay list
            // holds zero or one entry.
            if (clothingInputDataInputData.skinOverlayTextureBytes != null)
            {
                overlaySources.Add(ConvertToOverlay(bundleContext, clothingInputDataInputData.skinOverlayTextureBytes, clothingInputDataConvertArgs));
            }

            // The alpha mask follows the same rule: it is built only when mask bytes are present,
            // giving at most one entry.
            if (clothingInputDataInputData.skinAlphaMaskTextureBytes != null)
            {
                alphaMaskSources.Add(ConvertToAlphaMask(bundleContext, clothingInputDataInputData.skinAlphaMaskTextureBytes, clothingInputDataConvertArgs));
            }

            // The second argument of the result is always null on this path, because failures are
            // signalled by exceptions instead.
            return new InputDataConverter.Result<ISourceData>(
                new LayeredClothingSourceData(clothingSources, overlaySources, alphaMaskSources), null);
        }

        /// <summary>
        /// Builds one clothing entry from one file. Two sources feed the same set of values (N00
        /// part group id, blend shapes, colour pair and source image). The first is the file's own
        /// current clothing set when GetPartGroup finds one; otherwise it is the shared preset
        /// named by the file. The resolved id must then fit s_partGroupNamePattern, whose captured
        /// name becomes the entry's localization key.
        /// </summary>
        private static LayeredClothingSourceData.TransferableInfo<Clothing.SourceData> ConvertToClothing(
            BundleContext bundleContext, 
            BetaVRoidFile betaVRoidFile,
            LayeredClothingInputDataConvertArgs layeredClothingInputDataConvertArgs)
        {
            // Null here means the file has no clothingSets or its current set id is not among
            // them. A set that exists but has no matching group throws instead, so it never
            // reaches the preset fallback.
            var partGroup = GetPartGroup(betaVRoidFile, layeredClothingInputDataConvertArgs);
            string partGroupPresetId;
            IReadOnlyDictionary<string, float> blendShapeValues;
            CyveZo.Common.Json.JsonObject materialPresetObject;
            ColorPair colorPair;
            SourceImage sourceImage;
            // File path: the tuple holds the raw part group JSON from the file together with its
            // id already mapped to N00 naming.
            if (partGroup != null)
            {
                var unwrappedPartGroup = partGroup.Value;
                CyveZo.Common.Json.JsonObject presetPartGroup = unwrappedPartGroup.Item1;
                partGroupPresetId = unwrappedPartGroup.Item2;

                // GetBlendShapeValues, GetColors and the material lookup below all follow the
                // group's first part id, so all three read the same part.
                blendShapeValues = GetBlendShapeValues(betaVRoidFile, presetPartGroup);

                // Override colours are read only when the context has a base collection. The same
                // test is repeated below as isBaseCollection for the image load.
                var readOverrideColors = bundleContext.context.baseCollection != null;
                colorPair = GetColors(betaVRoidFile, presetPartGroup, readOverrideColors);
                
                // Walks from the group's first part id to that part's first material id and then
                // into materials, the same chain GetColors uses. Further parts or materials of the
                // group are not read.
                CyveZo.Common.Json.JsonObject clothingJsonObject = betaVRoidFile.clothingJsonObject;
                JsonObject parts = clothingJsonObject["parts"];
                JsonObject presetPartGroupPartIds = presetPartGroup["partIds"];
                var part = parts[presetPartGroupPartIds[0].StringValue];
                var materialIds = part["materialIds"];
                var materialId = materialIds[0];
                CyveZo.Common.Json.JsonObject materials = clothingJsonObject["materials"];
                // The material object picked here is handed to ImageLoadUtil.GetSourceImage
                // together with the file, so the image follows the first material of the first
                // part.
                materialPresetObject = materials[materialId.StringValue];
                
                var isBaseCollection = bundleContext.context.baseCollection != null;
                sourceImage = ImageLoadUtil.GetSourceImage(bundleContext, betaVRoidFile, isBaseCollection, materialPresetObject, false);
            }
            else
            {
                // 一旦 Preset からやる
                CyveZo.Common.Json.JsonObject clothingJsonObject = betaVRoidFile.clothingJsonObject;
                // Reached only when GetPartGroup returned null. The clothing preset is looked up
                // by currentClothingPresetId, and every value comes from shared preset storage
                // rather than from edits saved in the file.
                JsonObject presetId = clothingJsonObject["currentClothingPresetId"];
                // GetPresetDefaults throws ConversionSkippedException when the preset has no group
                // matching the pattern. It throws InvalidOperationException when it finds several
                // groups, parts or materials, or an unmapped id. Neither exception is caught here.
                var presetDefaults =
                    GetPresetDefaults(presetId.StringValue, layeredClothingInputDataConvertArgs.partGroupPresetIdPattern);
                partGroupPresetId = presetDefaults.partGroupPresetId;
                blendShapeValues = presetDefaults.blendShapeValues;
                colorPair = presetDefaults.colorPair;
                // Unlike the file path, the image is built from raw texture bytes, and the
                // preset's material id is passed to the loader.
                sourceImage = ImageLoadUtil.ImageBytesToSourceImage(bundleContext, presetDefaults.textureBytes, false, presetDefaults.materialId);
            }
            
            // At this point both paths hold an N00 id such as "N00/N00_001_01_Tops.partgroup".
            // Every value in the N00 map has this form, so the match succeeds unless the tables
            // are changed to yield another shape.
            var match = s_partGroupNamePattern.Match(partGroupPresetId);
            
            // A failed match would leave no name to build the localization key from, so the
            // conversion stops here.
            if (!match.Success)
            {
                throw new InvalidOperationException("Failed to match partGroupPresetId: " + partGroupPresetId);
            }
            
            // The texture values start from gray with the loaded image. The material override
            // takes the colour pair in its first two slots and fixed constants in the rest: black,
            // the default outline colour, 1 and four false flags. The second TransferableInfo
            // argument is null for every clothing entry.
            var clothingTransferableInfo = new LayeredClothingSourceData.TransferableInfo<Clothing.SourceData>(
                new Clothing.SourceData(
                    new ColorableTextureValues(Color.gray, sourceImage, true),
                    partGroupPresetId,
                    blendShapeValues,
                    new MaterialOverrideInitialValue(colorPair.color, colorPair.shadeColor, Color.black,
                        Colors.defaultMaterialOutlineColor, 1f, false, false, false, false),
                    new LocalizedString()
                    {
                        LocalizationKey = $"Model.N00.PartGroup.{match.Groups[1].Value}",
                        FallbackString = "Clothing"
                    }),
                null
            );
            
            // The localization key uses group 1 of the match; FallbackString stays "Clothing"
            // whatever part group was chosen.
            return clothingTransferableInfo;
        }

        /// <summary>
        /// Group 1 captures the N00 name without folder and extension. For example,
        /// "N00/N00_001_02_Accessory_Tie.partgroup" yields "N00_001_02_Accessory_Tie", which gives
        /// the key "Model.N00.PartGroup.N00_001_02_Accessory_Tie". The name part allows letters and
        /// underscores, so a two-word name such as Accessory_Tie still matches. The pattern is
        /// anchored only at the start.
        /// </summary>
        private static readonly Regex s_partGroupNamePattern =
            new Regex(@"^N00/(N00_\d\d\d_\d\d_[a-zA-Z_]+).partgroup");

        /// <summary>
        /// Maps F00 and M00 part group preset ids to N00 ids. Several sources share one target; for
        /// example, F00_001_01_Shoes and F00_001_02_Shoes both become N00_001_01_Shoes, so the
        /// mapping cannot be reversed. The numbers do not shift uniformly (F00_004_01_Tops becomes
        /// N00_003_01_Tops), so every id must be listed here and cannot be computed. Lookups use
        /// the name after partGroupPresetIdToLatest has been applied. Any id missing here makes
        /// GetPartGroup and GetPresetDefaults throw InvalidOperationException.
        /// </summary>
        private static readonly Dictionary<string, string> f00PartGroupPresetIdToN00PartGroupPresetId =
            new Dictionary<string, string>
            {
                { "F00/F00_001_01_AccessoryNeck.partgroup" , "N00/N00_001_02_Accessory_Tie.partgroup" },
                { "F00/F00_001_01_Bottoms.partgroup" , "N00/N00_001_03_Bottoms.partgroup" },
                { "F00/F00_001_01_Shoes.partgroup" , "N00/N00_001_01_Shoes.partgroup" },
                { "F00/F00_001_02_Shoes.partgroup" , "N00/N00_001_01_Shoes.partgroup" },
                { "F00/F00_001_01_Tops.partgroup" , "N00/N00_001_01_Tops.partgroup" },
                { "F00/F00_001_02_Tops.partgroup" , "N00/N00_001_02_Tops.partgroup" },
                { "F00/F00_002_01_Shoes.partgroup" , "N00/N00_002_01_Shoes.partgroup" },
                { "F00/F00_002_01_Tops.partgroup" , "N00/N00_002_01_Tops.partgroup" },
                { "F00/F00_002_02_Tops.partgroup" , "N00/N00_002_02_Tops.partgroup" },
                { "F00/F00_002_03_Tops.partgroup" , "N00/N00_002_03_Tops.partgroup" },
                { "F00/F00_002_04_Tops.partgroup" , "N00/N00_002_04_Tops.partgroup" },
                { "F00/F00_003_01_AccessoryNeck.partgroup" , "N00/N00_001_01_Accessory_Tie.partgroup" },
                { "F00/F00_003_01_Bottoms.partgroup" , "N00/N00_001_01_Bottoms.partgroup" },
                { "F00/F00_003_01_Shoes.partgroup" , "N00/N00_001_01_Shoes.partgroup" },
                { "F00/F00_003_01_Tops.partgroup" , "N00/N00_001_01_Tops.partgroup" },
                { "F00/F00_003_02_Tops.partgroup" , "N00/N00_001_02_Tops.partgroup" },
                { "F00/F00_004_01_Bottoms.partgroup" , "N00/N00_003_01_Bottoms.partgroup" },
                { "F00/F00_004_01_Shoes.partgroup" , "N00/N00_003_01_Shoes.partgroup" },
                { "F00/F00_004_01_Tops.partgroup" , "N00/N00_003_01_Tops.partgroup" },
                { "F00/F00_005_01_Shoes.partgroup" , "N00/N00_004_01_Shoes.partgroup" },
                { "F00/F00_005_01_Tops.partgroup" , "N00/N00_004_01_Tops.partgroup" },
                { "F00/F00_006_01_Shoes.partgroup" , "N00/N00_005_01_Shoes.partgroup" },
                { "F00/F00_006_01_Tops.partgroup" , "N00/N00_005_01_Tops.partgroup" },
                { "F00/F00_007_01_Shoes.partgroup" , "N00/N00_006_01_Shoes.partgroup" },
                { "F00/F00_008_01_Bottoms.partgroup" , "N00/N00_001_01_Bottoms.partgroup" },
                { "F00/F00_008_01_Tops.partgroup" , "N00/N00_007_01_Tops.partgroup" },
                { "F00/F00_008_02_Bottoms.partgroup" , "N00/N00_001_02_Bottoms.partgroup" },
                { "F00/F00_008_02_Tops.partgroup" , "N00/N00_007_02_Tops.partgroup" },
                { "F00/F00_008_03_Tops.partgroup" , "N00/N00_007_03_Tops.partgroup" },
                { "M00/M00_001_01_AccessoryNeck.partgroup" , "N00/N00_001_01_Accessory_Tie.partgroup" },
                { "M00/M00_001_01_Bottoms.partgroup" , "N00/N00_001_01_Bottoms.partgroup" },
                { "M00/M00_001_01_Shoes.partgroup" , "N00/N00_001_01_Shoes.partgroup" },
                { "M00/M00_001_02_Shoes.partgroup" , "N00/N00_001_01_Shoes.partgroup" },
                { "M00/M00_001_01_Tops.partgroup" , "N00/N00_001_01_Tops.partgroup" },
                { "M00/M00_001_02_Tops.partgroup" , "N00/N00_001_02_Tops.partgroup" },
                { "M00/M00_002_01_Shoes.partgroup" , "N00/N00_002_01_Shoes.partgroup" },
                { "M00/M00_002_01_Tops.partgroup" , "N00/N00_002_01_Tops.partgroup" },
                { "M00/M00_002_02_Tops.partgroup" , "N00/N00_002_02_Tops.partgroup" },
                { "M00/M00_002_03_Tops.partgroup" , "N00/N00_002_03_Tops.partgroup" },
                { "M00/M00_002_04_Tops.partgroup" , "N00/N00_002_04_Tops.partgroup" },
                { "M00/M00_003_01_AccessoryNeck.partgroup" , "N00/N00_001_02_Accessory_Tie.partgroup" },
                { "M00/M00_003_01_Bottoms.partgroup" , "N00/N00_001_03_Bottoms.partgroup" },
                { "M00/M00_003_01_Shoes.partgroup" , "N00/N00_001_01_Shoes.partgroup" },
                { "M00/M00_003_01_Tops.partgroup" , "N00/N00_001_01_Tops.partgroup" },
                { "M00/M00_003_02_Tops.partgroup" , "N00/N00_001_02_Tops.partgroup" },
                { "M00/M00_004_01_Bottoms.partgroup" , "N00/N00_003_01_Bottoms.partgroup" },
                { "M00/M00_004_01_Shoes.partgroup" , "N00/N00_003_01_Shoes.partgroup" },
                { "M00/M00_004_01_Tops.partgroup" , "N00/N00_003_01_Tops.partgroup" },
                { "M00/M00_005_01_Shoes.partgroup" , "N00/N00_004_01_Shoes.partgroup" },
                { "M00/M00_005_01_Tops.partgroup" , "N00/N00_004_01_Tops.partgroup" },
                { "M00/M00_006_01_Shoes.partgroup" , "N00/N00_005_01_Shoes.partgroup" },
                { "M00/M00_006_01_Tops.partgroup" , "N00/N00_005_01_Tops.partgroup" },
                { "M00/M00_007_01_Shoes.partgroup" , "N00/N00_006_01_Shoes.partgroup" },
                { "M00/M00_008_01_Bottoms.partgroup" , "N00/N00_001_01_Bottoms.partgroup" },
                { "M00/M00_008_01_Tops.partgroup" , "N00/N00_007_01_Tops.partgroup" },
                { "M00/M00_008_02_Bottoms.partgroup" , "N00/N00_001_02_Bottoms.partgroup" },
                { "M00/M00_008_02_Tops.partgroup" , "N00/N00_007_02_Tops.partgroup" },
                { "M00/M00_008_03_Tops.partgroup" , "N00/N00_007_03_Tops.partgroup" }
            };

        /// <summary>
        /// Renames older preset ids to the names that the N00 map uses as keys: Accessory becomes
        /// AccessoryNeck and Onepiece becomes Tops. The rename is applied once, not repeatedly.
        /// Each value here is a key of f00PartGroupPresetIdToN00PartGroupPresetId, so a renamed id
        /// always resolves. Ids not listed pass through unchanged.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> partGroupPresetIdToLatest =
            new Dictionary<string, string>
            {
                {"M00/M00_001_01_Accessory.partgroup", "M00/M00_001_01_AccessoryNeck.partgroup"},
                {"F00/F00_001_01_Accessory.partgroup", "F00/F00_001_01_AccessoryNeck.partgroup"},
                {"F00/F00_003_01_Accessory.partgroup", "F00/F00_003_01_AccessoryNeck.partgroup"},
                {"F00/F00_002_01_Onepiece.partgroup", "F00/F00_002_01_Tops.partgroup"},
                {"F00/F00_002_02_Onepiece.partgroup", "F00/F00_002_02_Tops.partgroup"},
                {"F00/F00_002_03_Onepiece.partgroup", "F00/F00_002_03_Tops.partgroup"}
            };

        /// <summary>
        /// Immutable pair of main colour and shade colour, the two colours each clothing entry
        /// takes for its material override.
        /// </summary>
        internal sealed class ColorPair
        {
            public readonly Color color;
            public readonly Color shadeColor;
            
            public ColorPair(Color color, Color shadeColor)
            {
                this.color = color;
                this.shadeColor = shadeColor;
            }
        }

        /// <summary>
        /// Reads default values for one part group straight from shared preset storage. The preset
        /// recipe must list exactly one group whose id contains the pattern; that group must have
        /// exactly one part, and that part exactly one material. No matching group skips the
        /// conversion, and any other wrong count is an error. Returns the N00 id, the texture image
        /// bytes, the material colours, the upgraded blend shape values and the preset material id.
        /// </summary>
        internal static (string partGroupPresetId, byte[] textureBytes, ColorPair colorPair, Dictionary<string, float> blendShapeValues, string materialId) GetPresetDefaults(string clothingPresetId, string partGroupPresetIdPattern)
        {
            // Callers pass N00 naming, but preset ids use the older naming, where the tie group is
            // AccessoryNeck (see the N00 map). The pattern is therefore translated before
            // filtering.
            if (partGroupPresetIdPattern == "Accessory_Tie")
            {
                partGroupPresetIdPattern = "AccessoryNeck";
            }
            // The shared recipe is looked up by the clothing preset id stored in the file.
            var sharedRecipeObject = BetaAssetStorage.GetSharedRecipe(clothingPresetId);
            // Ids are filtered by substring before their groups are loaded, so a pattern such as
            // "Tops" selects every listed id containing it, and only those ids are fetched from
            // storage.
            var partGroups = sharedRecipeObject["partGroupIds"].ListEnumerable
                .Select(id => id.StringValue)
                .Where(id => id.Contains(partGroupPresetIdPattern))
                .Select(BetaAssetStorage.GetPartGroup)
                .ToArray();

            // Finding no group is reported as ConversionSkippedException, which is a different
            // exception type from the count errors below.
            if (partGroups.Length == 0)
            {
                throw new ConversionSkippedException($"part group {partGroupPresetIdPattern} is not found in {clothingPresetId}");
            }

            // Two or more matches are rejected rather than resolved by taking the first one.
            if (partGroups.Length > 1)
            {
                throw new InvalidOperationException($"part groups length > 1 but {partGroups.Length} for {partGroupPresetIdPattern} in {clothingPresetId}");
            }
            
            // The presetId read from the loaded group, not the id used to filter it, is what gets
            // renamed and mapped below.
            var partGroup = partGroups[0];
            var partGroupPresetId = partGroup["presetId"].StringValue;

            // Every listed part is loaded before the count check, so a group with two parts fails
            // only after both lookups.
            var parts = partGroup["partIds"].ListEnumerable.Select(id => BetaAssetStorage.GetPart(id.StringValue)).ToArray();
            if (parts.Length != 1)
            {
                throw new InvalidOperationException($"parts length != 1 but {parts.Length} for {partGroupPresetIdPattern} in {clothingPresetId}");
            }

            var part = parts[0];

            // Materials follow the same single-entry rule; the one material supplies the texture,
            // the colours and the preset material id.
            var materials = part["materialIds"].ListEnumerable.Select(id => BetaAssetStorage.GetMaterial(id.StringValue)).ToArray();
            if (materials.Length != 1)
            {
                throw new InvalidOperationException($"material length != 1 but {materials.Length} for {partGroupPresetIdPattern} in {clothingPresetId}");
            }

            var materialObject = materials[0];

            // The main texture is reached through textureParameters, _MainTex and body to its
            // textureId. The texture object then supplies the imageId whose bytes are returned.
            var textureId = materialObject["textureParameters"]["_MainTex"]["body"]["textureId"];
            var textureObject = BetaAssetStorage.GetTexture(textureId.StringValue);

            // Default blend shape values come from the value set that the part points to in shared
            // storage, not from any file.
            var blendShapeValueSetId = part["blendShapeValueSetId"];
            var blendShapeValueSetObject = BetaAssetStorage.GetBlendShapeValueSet(blendShapeValueSetId.StringValue);

            var blendShapeValueSettings = new Dictionary<string, float>();
            // A set without a "keys" entry leaves the dictionary empty, so the upgraded result is
            // empty too.
            if (blendShapeValueSetObject.DictionaryTryGetValue("keys", out var keysJsonObject))
            {
                foreach (var keyObject in keysJsonObject.ListEnumerable)
                {
                    // An entry without "value" counts as 0. If an id appears twice, the later
                    // entry overwrites the earlier one.
                    blendShapeValueSettings[keyObject["id"].StringValue] = keyObject.DictionaryTryGetValue("value", out var valueObject)
                        ? valueObject.FloatValue
                        : 0f;
                }
            }

            // The rename must come before the N00 lookup because the N00 map only knows the newer
            // names. For example, "F00/F00_002_01_Onepiece.partgroup" becomes
            // "F00/F00_002_01_Tops.partgroup" and then "N00/N00_002_01_Tops.partgroup".
            if (partGroupPresetIdToLatest.ContainsKey(partGroupPresetId))
            {
                partGroupPresetId = partGroupPresetIdToLatest[partGroupPresetId];
            }
            
            // An id known to neither table stops the conversion with InvalidOperationException
            // rather than skipping it.
            if (!f00PartGroupPresetIdToN00PartGroupPresetId.TryGetValue(partGroupPresetId,
                    out var resolvedPartGroupId))
            {
                throw new InvalidOperationException("Unknown partGroupPresetId: " + partGroupPresetId);
            }

            // Keys are rewritten into N00 blend shape names, and entries with no mapping are
            // dropped. Unlike GetBlendShapeValues, no key is excluded before the upgrade on this
            // path.
            var upgradedBlendShapeValueSettings = new Dictionary<string, float>();

            // The part's mesh id decides which key table UpgradeBlendShapeKeyValue uses.
            var meshId = part["meshId"].StringValue;
            foreach (var blendShapeValueSetting in blendShapeValueSettings)
            {
                var result =
                    UpgradeBlendShapeKeyValue(meshId,
                        blendShapeValueSetting.Key, blendShapeValueSetting.Value);

                // When two source keys map to the same N00 key, the value enumerated later
                // overwrites the earlier one.
                if (result.HasValue)
                {
                    var (key, value) = result.Value;
                    upgradedBlendShapeValueSettings[key] = value;
                }
            }
            
            // The first tuple element is the resolved N00 part group id, held in texturePath;
            // ConvertToClothing stores it as partGroupPresetId.
            var texturePath = resolvedPartGroupId;
            var textureImageBytes = BetaAssetStorage.GetBytes(textureObject["imageId"].StringValue);

            // The colours are the first entries of the material's _Color and _ShadeColor arrays,
            // converted by JsonObjectUtil.GetColorFromJson1. No colour overrides apply on this
            // path.
            var colorsObject = materialObject["colorArrayParameters"];
            var color = JsonObjectUtil.GetColorFromJson1(colorsObject["_Color"]["values"][0]);
            var shadeColor = JsonObjectUtil.GetColorFromJson1(colorsObject["_ShadeColor"]["values"][0]);
            var colorPair = new ColorPair(color, shadeColor);

            // presetMaterialId is returned so that ConvertToClothing can pass it to the image
            // loader together with the texture bytes.
            return (texturePath, textureImageBytes, colorPair, upgradedBlendShapeValueSettings,
                materialObject["presetMaterialId"].StringValue);
        }

        /// <summary>
        /// Wraps raw overlay texture bytes into an overlay entry. The colour comes from the overlay
        /// definition in the convert args, not from the image, and the entry is named with
        /// s_overlayDisplayName.
        /// </summary>
        private static LayeredClothingSourceData.TransferableInfo<TemplateOverlay.SourceData> ConvertToOverlay(
            BundleContext bundleContext,
            byte[] textureData,
            LayeredClothingInputDataConvertArgs layeredClothingInputDataConvertArgs)
        {
            // The image loader gets no material id here, unlike the preset clothing path.
            var sourceImage = ImageLoadUtil.ImageBytesToSourceImage(bundleContext, textureData, false, null);
            var transferableInfo =
                new LayeredClothingSourceData.TransferableInfo<TemplateOverlay.SourceData>(
                    new CyveZo.TransferableGenerator.SpecificCollectionGenerators.TemplateOverlay.SourceData(
                        new ColorableTextureValues(
                            layeredClothingInputDataConvertArgs.overlayDefinition.colorableTextureInitialValues.overlayColor,
                            sourceImage,
                            false), 
                        s_overlayDisplayName),
                    null);
            return transferableInfo;
        }

        /// <summary>
        /// Wraps raw alpha mask texture bytes into an alpha mask entry named with
        /// SkinAlphaMaskDisplayName.
        /// </summary>
        private static LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData> ConvertToAlphaMask(BundleContext bundleContext,
            byte[] textureData, LayeredClothingInputDataConvertArgs layeredClothingInputDataConvertArgs)
        {
            // The image is loaded the same way as the overlay image, with no material id.
            var sourceImage = ImageLoadUtil.ImageBytesToSourceImage(bundleContext, textureData, false, null);
            var transferableInfo =
                new LayeredClothingSourceData.TransferableInfo<AlphaMask.SourceData>(
                    new AlphaMask.SourceData(
                        sourceImage, 
                        false, 
                        SkinAlphaMaskDisplayName
                    ),
                    null);
            return transferableInfo;
        }

        /// <summary>
        /// Returns the main and shade colour of the first material of the group's first part. With
        /// readOverrideColors, JsonObjectUtil.GetMaterialOverrideColors combines the material with
        /// the file's optional top-level "colors" object. Otherwise the material's own first _Color
        /// and _ShadeColor values are used unchanged.
        /// </summary>
        private static ColorPair GetColors(BetaVRoidFile betaVRoidFile,
            JsonObject partGroup,
            bool readOverrideColors)
        {
            CyveZo.Common.Json.JsonObject clothingJsonObject = betaVRoidFile.clothingJsonObject;
            JsonObject parts = clothingJsonObject["parts"];
            JsonObject presetPartGroupPartIds = partGroup["partIds"];
            var part = parts[presetPartGroupPartIds[0].StringValue];
            var materialIds = part["materialIds"];
            var materialId = materialIds[0];
            CyveZo.Common.Json.JsonObject materials = clothingJsonObject["materials"];
            var materialObject = materials[materialId.StringValue];
            // readOverrideColors is true only when the context has a base collection, as decided
            // in ConvertToClothing.
            if (readOverrideColors)
            {
                // materialId に対応する colorsObject は null でありえる
                clothingJsonObject.DictionaryTryGetValue("colors", out var colorsObject);
                var (color, shadeColor) = JsonObjectUtil.GetMaterialOverrideColors(materialObject, colorsObject);
                return new ColorPair(color, shadeColor);
            }
            else
            {
                // This is the same extraction as in GetPresetDefaults, applied here to the
                // material stored in the file.
                var colorsObject = materialObject["colorArrayParameters"];
                var color = JsonObjectUtil.GetColorFromJson1(colorsObject["_Color"]["values"][0]);
                var shadeColor = JsonObjectUtil.GetColorFromJson1(colorsObject["_ShadeColor"]["values"][0]);
                return new ColorPair(color, shadeColor);
            }
        }

        /// <summary>
        /// Picks the group of the file's current clothing set that the requested pattern selects.
        /// Returns null when the file has no clothingSets or lacks the current set, which sends
        /// ConvertToClothing to the preset fallback. Otherwise groups are scanned in stored order,
        /// and the first whose mapped N00 id contains the pattern wins. The returned tuple pairs
        /// that group's raw JSON with its N00 id. If no group matches, ConversionSkippedException
        /// is thrown.
        /// </summary>
        private static (JsonObject, string)? GetPartGroup(BetaVRoidFile betaVRoidFile, LayeredClothingInputDataConvertArgs clothingInputDataConvertArgs)
        {
            CyveZo.Common.Json.JsonObject clothingJsonObject = betaVRoidFile.clothingJsonObject;
                    JsonObject currentClothingSetId = clothingJsonObject["currentClothingSetId"];
                    var clothingSetId = currentClothingSetId.StringValue;
            
                    // A missing clothingSets entry is not an error: returning null lets the caller
                    // use the preset instead.
                    if (!clothingJsonObject.DictionaryTryGetValue("clothingSets", out var clothingSets))
                    {
                        return null;
                    }
            
                    // A current set id that is absent from clothingSets also falls back to the
                    // preset.
                    if (!clothingSets.DictionaryTryGetValue(clothingSetId, out var clothingSet))
                    {
                        return null;
                    }

                    // partGroups is keyed by part group id, and each id in the set's list is
                    // resolved through it.
                    var partGroups = clothingJsonObject["partGroups"];

                    // The face group may appear in the set's list; it is skipped so that it can
                    // never be chosen as clothing.
                    var facePartGroupId = clothingJsonObject["facePartGroupId"].StringValue;
            
                    var partGroupIds = clothingSet["partGroupIds"];
                    // Order matters here. The first qualifying group is returned, and an unmapped
                    // id met before it throws even if a later group would have matched.
                    foreach (var partGroupId in partGroupIds.ListEnumerable)
                    {
                        var partGroupIdValue = partGroupId.StringValue;
                        if (partGroupIdValue == facePartGroupId)
                        {
                            continue;
                        }
                        
                        var partGroup = partGroups[partGroupIdValue];
                        var partGroupPresetId = partGroup["presetId"].StringValue;
                        
                        // Any preset id containing "Body" is skipped before mapping, so such ids
                        // never need an entry in the N00 map.
                        if (partGroupPresetId.Contains("Body"))
                        {
                            // マテリアルが body になっているバージョンは body にすげ変えるので
                            continue;
                        }

                        // Older names are renamed first so that the N00 lookup sees the newer key.
                        // For example, "F00/F00_001_01_Accessory.partgroup" becomes
                        // "F00/F00_001_01_AccessoryNeck.partgroup".
                        if (partGroupPresetIdToLatest.ContainsKey(partGroupPresetId))
                        {
                            partGroupPresetId = partGroupPresetIdToLatest[partGroupPresetId];
                        }
                        
                        // Every group scanned before a match must be mappable, not only the one
                        // that matches; an unknown id aborts the scan with
                        // InvalidOperationException.
                        if (!f00PartGroupPresetIdToN00PartGroupPresetId.TryGetValue(partGroupPresetId,
                                out var resolvedPartGroupId))
                        {
                            throw new InvalidOperationException("Unknown partGroupPresetId: " + partGroupPresetId);
                        }

                        partGroupPresetId = resolvedPartGroupId;
                        
                        // The pattern is tested against the N00 id, not the source id. With
                        // pattern "Accessory_Tie", "F00/F00_001_01_Accessory.partgroup" becomes
                        // "F00/F00_001_01_AccessoryNeck.partgroup" and then
                        // "N00/N00_001_02_Accessory_Tie.partgroup", which contains the pattern.
                        // Because this is a substring test, a short pattern can match several
                        // groups, and only the first one is used.
                        if (partGroupPresetId.Contains(clothingInputDataConvertArgs.partGroupPresetIdPattern))
                        {
                            return (partGroup, partGroupPresetId);
                        }
                    }

                    // A set that exists but has no matching group is skipped rather than sent to
                    // the preset fallback.
                    throw new ConversionSkippedException("Proper partGroup not found");
        }

        /// <summary>
        /// Collects upgraded blend shape values for the first part of a part group read from the
        /// file. If the part's blend shape value set id is absent from blendShapeValueSets, the
        /// result is an empty dictionary. Each stored key is read with a default value of 0 and
        /// passed through UpgradeBlendShapeKeyValue for the part's mesh. It is kept only when a
        /// mapping exists.
        /// </summary>
        private static Dictionary<string, float> GetBlendShapeValues(BetaVRoidFile betaVRoidFile,
            JsonObject partGroup)
        {
            var clothingJsonObject = betaVRoidFile.clothingJsonObject;
            var parts = clothingJsonObject["parts"];
            
            JsonObject presetPartGroupPartIds = partGroup["partIds"];
            // Only the first part id is used, matching GetColors and the material lookup in
            // ConvertToClothing.
            var part = parts[presetPartGroupPartIds[0].StringValue];
            var blendShapeValues = new Dictionary<string, float>();
            
            CyveZo.Common.Json.JsonObject blendShapeValueSets = clothingJsonObject["blendShapeValueSets"];
            JsonObject blendShapeValueSetId = part["blendShapeValueSetId"];
            // A missing set is not an error; the clothing simply gets no blend shape values.
            if (!blendShapeValueSets.DictionaryTryGetValue(blendShapeValueSetId.StringValue, out var blendShapeValueSet))
            {
                return blendShapeValues;
            }
            
            JsonObject keyArray = default;
            // A set without "keys" also returns the empty dictionary.
            if (blendShapeValueSet.DictionaryTryGetValue("keys", out keyArray))
            {
                foreach (var blendShapeValueSetting in keyArray.ListEnumerable)
                {
                    var rowId = blendShapeValueSetting["id"].StringValue;
                    // A key entry without "value" contributes 0, and that 0 still becomes an entry
                    // after the upgrade.
                    var val = 0f;
                    CyveZo.Common.Json.JsonObject jsonObject = default;
                    if (blendShapeValueSetting.DictionaryTryGetValue("value", out jsonObject))
                    {
                        val = jsonObject.FloatValue;
                    }

                    // This single key is dropped before the upgrade even though
                    // physicalKeyToCompatKey has an entry for it, so it never reaches the result
                    // on the file path.
                    if (rowId == "Tops_01.M_M00_006_01_Tops_Skirt")
                    {
                        // 死滅
                        continue;
                    }
                    
                    // The mesh id is the same for every key of the part. It decides whether the
                    // F00_001 Tops table or the general table applies.
                    var meshId = part["meshId"].StringValue;
                    var result =
                        UpgradeBlendShapeKeyValue( meshId, rowId, val);

                    // Keys without a mapping return null and are dropped after a logged warning.
                    // When two source keys map to the same N00 key, the value of the later entry
                    // in the key list wins. For example, "Bottoms.M_F00_003_Bottoms_Crease" and
                    // "Bottoms_01.M_F00_003_01_Bottoms_Crease" both map to PantsCrease.
                    if (result.HasValue)
                    {
                        var (key, value) = result.Value;
                        blendShapeValues[key] = value;
                    }
                }
            }

            return blendShapeValues;
        }

        /// <summary>
        /// Key table used instead of the general one for meshes whose id contains both "F00_001"
        /// and "Tops". For those meshes only these four keys survive, and all of them land on the
        /// N00_001_02 Tops cuff and crease shapes.
        /// </summary>
        private static readonly Dictionary<string, string> physicalKeyToCompatKey_F00_001_Tops = new Dictionary<string, string>()
        {
            {"Tops_02.M_F00_003_Tops_02_Sleeve1" , "BlendShape.N00_001_02_Tops.CuffTightness"},
            {"Tops_02.M_F00_003_Tops_02_Sleeve2" , "BlendShape.N00_001_02_Tops.SleeveCrease"},
            {"Tops_02.M_F00_001_Tops_02_Sleeve1" , "BlendShape.N00_001_02_Tops.CuffTightness"},
            {"Tops_02.M_F00_001_Tops_02_Sleeve2" , "BlendShape.N00_001_02_Tops.SleeveCrease"}
        };
        
        /// <summary>
        /// Source keys whose values run opposite to their N00 target. Both WaistNarrow keys map to
        /// WaistWide, so UpgradeBlendShapeKeyValue stores 100 minus the value. Membership is tested
        /// against the source name before renaming.
        /// </summary>
        private static readonly HashSet<string> invertedPhysicalKeys = new HashSet<string>()
        {
            {"Tops_01.M_F00_004_01_Tops_WaistNarrow" }, 
            {"Tops_01.M_M00_004_01_Tops_WaistNarrow" },
        };
        
        /// <summary>
        /// General mapping from stored blend shape keys to N00 blend shape ids; each stored key is
        /// a mesh prefix, a dot and the shape name. Lookups are exact string matches, so keys must
        /// keep the exact spelling found in saved data. Several sources share one target: the F00
        /// and M00 WaistNarrow keys both map to WaistWide, and the one-piece and tops keys of
        /// F00_002_01 both lead to N00_002_01_Tops shapes.
        /// </summary>
        private static readonly Dictionary<string, string> physicalKeyToCompatKey = new Dictionary<string, string>()
        {
            
            {"Onepiece_01.M_F00_002_01_Onepiece_Sleeve01" , "BlendShape.N00_002_01_Tops.SleeveWidth"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Sleeve02" , "BlendShape.N00_002_01_Tops.CuffTightness"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt01" , "BlendShape.N00_002_01_Tops.SkirtLightness"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt02" , "BlendShape.N00_002_01_Tops.SkirtTipSpread"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt03" , "BlendShape.N00_002_01_Tops.SkirtALine"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt04" , "BlendShape.N00_002_01_Tops.SkirtLength"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt05" , "BlendShape.N00_002_01_Tops.SkirtPanier"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt06" , "BlendShape.N00_002_01_Tops.SkirtStraight"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt01" , "BlendShape.N00_002_02_Tops.SkirtLightness"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt02" , "BlendShape.N00_002_02_Tops.SkirtTipSpread"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt03" , "BlendShape.N00_002_02_Tops.SkirtALine"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt04" , "BlendShape.N00_002_02_Tops.SkirtLength"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt05" , "BlendShape.N00_002_02_Tops.SkirtPanier"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt06" , "BlendShape.N00_002_02_Tops.SkirtStraight"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Sleeve01" , "BlendShape.N00_002_03_Tops.CuffTightness"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt01" , "BlendShape.N00_002_03_Tops.SkirtLightness"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt02" , "BlendShape.N00_002_03_Tops.SkirtTipSpread"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt03" , "BlendShape.N00_002_03_Tops.SkirtALine"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt04" , "BlendShape.N00_002_03_Tops.SkirtLength"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt05" , "BlendShape.N00_002_03_Tops.SkirtPanier"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt06" , "BlendShape.N00_002_03_Tops.SkirtStraight"},
            {"Shoes_01.M_F00_002_01_Shoes_Low" , "BlendShape.N00_002_01_Shoes.Low"},
            {"Bottoms.M_F00_003_Bottoms_Crease" , "BlendShape.N00_001_01_Bottoms.PantsCrease"},
            {"Bottoms.M_F00_003_Bottoms_Wide" , "BlendShape.N00_001_01_Bottoms.PantsWidth"},
            {"Bottoms_01.M_F00_003_01_Bottoms_Crease" , "BlendShape.N00_001_01_Bottoms.PantsCrease"},
            {"Bottoms_01.M_F00_003_01_Bottoms_Wide" , "BlendShape.N00_001_01_Bottoms.PantsWidth"},
            {"Bottoms_01.M_F00_003_01_Bottoms_ShoesOut" , "BlendShape.N00_001_01_Bottoms.ShoesOut"},
            {"Bottoms_01.M_F00_003_01_Bottoms_ShoesIn" , "BlendShape.N00_001_01_Bottoms.ShoesIn"},
            {"Tops_02.M_F00_003_Tops_02_Sleeve1" , "BlendShape.N00_001_02_Tops.CuffTightness"},
            {"Tops_02.M_F00_003_Tops_02_Sleeve2" , "BlendShape.N00_001_02_Tops.SleeveCrease"},
            {"Tops_01.M_F00_004_01_Tops_SleeveNarrow" , "BlendShape.N00_003_01_Tops.SleeveNarrow"},
            {"Tops_01.M_F00_004_01_Tops_WaistNarrow" , "BlendShape.N00_003_01_Tops.WaistWide"},
            {"Tops_01.M_F00_004_01_Tops_HeightLong" , "BlendShape.N00_003_01_Tops.HeightLong"},
            {"Shoes_01.M_F00_004_01_Shoes_Hi" , "BlendShape.N00_003_01_Shoes.High"},
            {"Shoes_01.M_F00_004_01_Shoes_HeelSmall" , "BlendShape.N00_003_01_Shoes.HeelSmall"},
            {"Tops_01.M_F00_005_01_Tops_SleeveLong" , "BlendShape.N00_004_01_Tops.SleeveLong"},
            {"Tops_01.M_F00_005_01_Tops_SleeveNarrow" , "BlendShape.N00_004_01_Tops.SleeveNarrow"},
            {"Tops_01.M_F00_005_01_Tops_WidthWide" , "BlendShape.N00_004_01_Tops.WidthWide"},
            {"Tops_01.M_F00_005_01_Tops_HeightLong" , "BlendShape.N00_004_01_Tops.HeightLong"},
            {"Shoes_01.M_F00_005_01_Shoes_Hi" , "BlendShape.N00_004_01_Shoes.ShoesHigh"},
            {"Shoes_01.M_F00_005_01_Shoes_Low" , "BlendShape.N00_004_01_Shoes.ShoesLow"},
            {"Tops_01.M_F00_006_01_Tops_SleeveThick" , "BlendShape.N00_005_01_Tops.SleeveThick"},
            {"Tops_01.M_F00_006_01_Tops_SleeveSqueeze" , "BlendShape.N00_005_01_Tops.SleeveSqueeze"},
            {"Tops_01.M_F00_006_01_Tops_SleeveCrease" , "BlendShape.N00_005_01_Tops.SleeveCrease"},
            {"Tops_01.M_F00_006_01_Tops_WidthWide" , "BlendShape.N00_005_01_Tops.WidthWide"},
            {"Tops_01.M_F00_006_01_Tops_HeightLong" , "BlendShape.N00_005_01_Tops.HeightLong"},
            {"Tops_01.M_F00_006_01_Tops_FoodNarrow" , "BlendShape.N00_005_01_Tops.HoodNarrow"},
            {"Shoes_01.M_F00_006_01_Shoes_Hi" , "BlendShape.N00_005_01_Shoes.ShoesHigh"},
            {"Shoes_01.M_F00_006_01_Shoes_Low" , "BlendShape.N00_005_01_Shoes.ShoesLow"},
            {"Shoes_01.M_F00_007_01_Shoes_Hi" , "BlendShape.N00_006_01_Shoes.ShoesHigh"},
            {"Shoes_01.M_F00_007_01_Shoes_Low" , "BlendShape.N00_006_01_Shoes.ShoesLow"},
            {"Tops_01.M_F00_008_01_Tops_AllVolume" , "BlendShape.N00_007_01_Tops.AllVolume"},
            {"Tops_01.M_F00_008_01_Tops_NeckFlat" , "BlendShape.N00_007_01_Tops.NeckFlat"},
            {"Tops_01.M_F00_008_01_Tops_ShoulderCrees" , "BlendShape.N00_007_01_Tops.ShoulderCrees"},
            {"Tops_01.M_F00_008_01_Tops_ShoulderPuff00" , "BlendShape.N00_007_01_Tops.ShoulderPuff00"},
            {"Tops_01.M_F00_008_01_Tops_ShoulderPuff01" , "BlendShape.N00_007_01_Tops.ShoulderPuff01"},
            {"Tops_01.M_F00_008_01_Tops_ShoulderUP" , "BlendShape.N00_007_01_Tops.ShoulderUP"},
            {"Tops_01.M_F00_008_01_Tops_ShoulderWide" , "BlendShape.N00_007_01_Tops.ShoulderWide"},
            {"Tops_01.M_F00_008_01_Tops_ArmWrinkle" , "BlendShape.N00_007_01_Tops.ArmWrinkle"},
            {"Tops_01.M_F00_008_01_Tops_ArmRoll" , "BlendShape.N00_007_01_Tops.ArmRoll"},
            {"Tops_01.M_F00_008_01_Tops_ArmFat" , "BlendShape.N00_007_01_Tops.ArmFat"},
            {"Tops_01.M_F00_008_01_Tops_ArmShort" , "BlendShape.N00_007_01_Tops.ArmShort"},
            {"Tops_01.M_F00_008_01_Tops_ArmLong" , "BlendShape.N00_007_01_Tops.ArmLong"},
            {"Tops_01.M_F00_008_01_Tops_ArmWide00" , "BlendShape.N00_007_01_Tops.ArmWide00"},
            {"Tops_01.M_F00_008_01_Tops_ArmWide01" , "BlendShape.N00_007_01_Tops.ArmWide01"},
            {"Tops_01.M_F00_008_01_Tops_ArmWideFlat00" , "BlendShape.N00_007_01_Tops.ArmWideFlat00"},
            {"Tops_01.M_F00_008_01_Tops_ArmWideFlat01" , "BlendShape.N00_007_01_Tops.ArmWideFlat01"},
            {"Tops_01.M_F00_008_01_Tops_ArmPuff00" , "BlendShape.N00_007_01_Tops.ArmPuff00"},
            {"Tops_01.M_F00_008_01_Tops_ArmPuff01" , "BlendShape.N00_007_01_Tops.ArmPuff01"},
            {"Tops_01.M_F00_008_01_Tops_ArmSpread" , "BlendShape.N00_007_01_Tops.ArmSpread"},
            {"Tops_01.M_F00_008_01_Tops_WestWrinkle" , "BlendShape.N00_007_01_Tops.WestWrinkle"},
            {"Tops_01.M_F00_008_01_Tops_WaistFlat" , "BlendShape.N00_007_01_Tops.WaistFlat"},
            {"Tops_01.M_F00_008_01_Tops_WestThin00" , "BlendShape.N00_007_01_Tops.WestThin00"},
            {"Tops_01.M_F00_008_01_Tops_WestThin01" , "BlendShape.N00_007_01_Tops.WestThin01"},
            {"Tops_01.M_F00_008_01_Tops_WestThin02" , "BlendShape.N00_007_01_Tops.WestThin02"},
            {"Tops_01.M_F00_008_01_Tops_WestThin03" , "BlendShape.N00_007_01_Tops.WestThin03"},
            {"Tops_01.M_F00_008_01_Tops_WestThin04" , "BlendShape.N00_007_01_Tops.WestThin04"},
            {"Tops_01.M_F00_008_01_Tops_UnderWave" , "BlendShape.N00_007_01_Tops.UnderWave"},
            {"Tops_01.M_F00_008_01_Tops_UnderLong" , "BlendShape.N00_007_01_Tops.UnderLong"},
            {"Tops_01.M_F00_008_01_Tops_UnderShort" , "BlendShape.N00_007_01_Tops.UnderShort"},
            {"Tops_01.M_F00_008_01_Tops_UnderWide" , "BlendShape.N00_007_01_Tops.UnderWide"},
            {"Tops_01.M_F00_008_01_Tops_UnderTight" , "BlendShape.N00_007_01_Tops.UnderTight"},
            {"Tops_01.M_F00_008_01_Tops_UnderStretch" , "BlendShape.N00_007_01_Tops.UnderStretch"},
            {"Bottoms_01.M_F00_008_01_Bottoms_Crease" , "BlendShape.N00_001_01_Bottoms.Crease"},
            {"Bottoms_01.M_F00_008_01_Bottoms_Wide" , "BlendShape.N00_001_01_Bottoms.Wide"},
            {"Bottoms_01.M_F00_008_01_Bottoms_ShoesOut" , "BlendShape.N00_001_01_Bottoms.ShoesOut"},
            {"Bottoms_01.M_F00_008_01_Bottoms_ShoesIn" , "BlendShape.N00_001_01_Bottoms.ShoesIn"},
            {"Bottoms_02.M_F00_008_02_Bottoms_Crease" , "BlendShape.N00_001_02_Bottoms.PantsCrease"},
            {"Bottoms_02.M_F00_008_02_Bottoms_Wide" , "BlendShape.N00_001_02_Bottoms.Wide"},
            {"Bottoms_02.M_F00_008_02_Bottoms_ShoesOut" , "BlendShape.N00_001_02_Bottoms.ShoesOut"},
            {"Bottoms_02.M_F00_008_02_Bottoms_ShoesIn" , "BlendShape.N00_001_02_Bottoms.ShoesIn"},
            {"Tops_02.M_F00_008_02_Tops_AllVolume" , "BlendShape.N00_007_02_Tops.AllVolume"},
            {"Tops_02.M_F00_008_02_Tops_ShoulderCrees" , "BlendShape.N00_007_02_Tops.ShoulderCrees"},
            {"Tops_02.M_F00_008_02_Tops_ShoulderPuff00" , "BlendShape.N00_007_02_Tops.ShoulderPuff00"},
            {"Tops_02.M_F00_008_02_Tops_ShoulderPuff01" , "BlendShape.N00_007_02_Tops.ShoulderPuff01"},
            {"Tops_02.M_F00_008_02_Tops_ShoulderUP" , "BlendShape.N00_007_02_Tops.ShoulderUP"},
            {"Tops_02.M_F00_008_02_Tops_ShoulderWide" , "BlendShape.N00_007_02_Tops.ShoulderWide"},
            {"Tops_02.M_F00_008_02_Tops_ArmWrinkle" , "BlendShape.N00_007_02_Tops.ArmWrinkle"},
            {"Tops_02.M_F00_008_02_Tops_ArmRoll" , "BlendShape.N00_007_02_Tops.ArmRoll"},
            {"Tops_02.M_F00_008_02_Tops_ArmFat" , "BlendShape.N00_007_02_Tops.ArmFat"},
            {"Tops_02.M_F00_008_02_Tops_ArmShort" , "BlendShape.N00_007_02_Tops.ArmShort"},
            {"Tops_02.M_F00_008_02_Tops_ArmLong" , "BlendShape.N00_007_02_Tops.ArmLong"},
            {"Tops_02.M_F00_008_02_Tops_ArmWide00" , "BlendShape.N00_007_02_Tops.ArmWide00"},
            {"Tops_02.M_F00_008_02_Tops_ArmWide01" , "BlendShape.N00_007_02_Tops.ArmWide01"},
            {"Tops_02.M_F00_008_02_Tops_ArmWideFlat00" , "BlendShape.N00_007_02_Tops.ArmWideFlat00"},
            {"Tops_02.M_F00_008_02_Tops_ArmWideFlat01" , "BlendShape.N00_007_02_Tops.ArmWideFlat01"},
            {"Tops_02.M_F00_008_02_Tops_ArmPuff00" , "BlendShape.N00_007_02_Tops.ArmPuff00"},
            {"Tops_02.M_F00_008_02_Tops_ArmPuff01" , "BlendShape.N00_007_02_Tops.ArmPuff01"},
            {"Tops_02.M_F00_008_02_Tops_ArmSpread" , "BlendShape.N00_007_02_Tops.ArmSpread"},
            {"Tops_02.M_F00_008_02_Tops_WestWrinkle" , "BlendShape.N00_007_02_Tops.WestWrinkle"},
            {"Tops_02.M_F00_008_02_Tops_WaistFlat" , "BlendShape.N00_007_02_Tops.WaistFlat"},
            {"Tops_02.M_F00_008_02_Tops_WestThin00" , "BlendShape.N00_007_02_Tops.WestThin00"},
            {"Tops_02.M_F00_008_02_Tops_WestThin01" , "BlendShape.N00_007_02_Tops.WestThin01"},
            {"Tops_02.M_F00_008_02_Tops_WestThin02" , "BlendShape.N00_007_02_Tops.WestThin02"},
            {"Tops_02.M_F00_008_02_Tops_WestThin03" , "BlendShape.N00_007_02_Tops.WestThin03"},
            {"Tops_02.M_F00_008_02_Tops_WestThin04" , "BlendShape.N00_007_02_Tops.WestThin04"},
            {"Tops_02.M_F00_008_02_Tops_UnderWave" , "BlendShape.N00_007_02_Tops.UnderWave"},
            {"Tops_02.M_F00_008_02_Tops_UnderLong" , "BlendShape.N00_007_02_Tops.UnderLong"},
            {"Tops_02.M_F00_008_02_Tops_UnderShort" , "BlendShape.N00_007_02_Tops.UnderShort"},
            {"Tops_02.M_F00_008_02_Tops_UnderWide" , "BlendShape.N00_007_02_Tops.UnderWide"},
            {"Tops_02.M_F00_008_02_Tops_UnderTight" , "BlendShape.N00_007_02_Tops.UnderTight"},
            {"Tops_02.M_F00_008_02_Tops_UnderStretch" , "BlendShape.N00_007_02_Tops.UnderStretch"},
            {"Tops_03.M_F00_008_03_Tops_AllVolume" , "BlendShape.N00_007_03_Tops.AllVolume"},
            {"Tops_03.M_F00_008_03_Tops_NeckWrinkle" , "BlendShape.N00_007_03_Tops.NeckWrinkle"},
            {"Tops_03.M_F00_008_03_Tops_NeckWave" , "BlendShape.N00_007_03_Tops.NeckWave"},
            {"Tops_03.M_F00_008_03_Tops_NeckInside" , "BlendShape.N00_007_03_Tops.NeckInside"},
            {"Tops_03.M_F00_008_03_Tops_NeckWide" , "BlendShape.N00_007_03_Tops.NeckWide"},
            {"Tops_03.M_F00_008_03_Tops_NeckNarrow" , "BlendShape.N00_007_03_Tops.NeckNarrow"},
            {"Tops_03.M_F00_008_03_Tops_NeckHigh" , "BlendShape.N00_007_03_Tops.NeckHigh"},
            {"Tops_03.M_F00_008_03_Tops_NeckLow" , "BlendShape.N00_007_03_Tops.NeckLow"},
            {"Tops_03.M_F00_008_03_Tops_NeckVolume" , "BlendShape.N00_007_03_Tops.NeckVolume"},
            {"Tops_03.M_F00_008_03_Tops_ShoulderCrees" , "BlendShape.N00_007_03_Tops.ShoulderCrees"},
            {"Tops_03.M_F00_008_03_Tops_ShoulderPuff00" , "BlendShape.N00_007_03_Tops.ShoulderPuff00"},
            {"Tops_03.M_F00_008_03_Tops_ShoulderPuff01" , "BlendShape.N00_007_03_Tops.ShoulderPuff01"},
            {"Tops_03.M_F00_008_03_Tops_ShoulderUP" , "BlendShape.N00_007_03_Tops.ShoulderUP"},
            {"Tops_03.M_F00_008_03_Tops_ShoulderWide" , "BlendShape.N00_007_03_Tops.ShoulderWide"},
            {"Tops_03.M_F00_008_03_Tops_ArmWrinkle" , "BlendShape.N00_007_03_Tops.ArmWrinkle"},
            {"Tops_03.M_F00_008_03_Tops_ArmRoll" , "BlendShape.N00_007_03_Tops.ArmRoll"},
            {"Tops_03.M_F00_008_03_Tops_ArmFat" , "BlendShape.N00_007_03_Tops.ArmFat"},
            {"Tops_03.M_F00_008_03_Tops_ArmShort" , "BlendShape.N00_007_03_Tops.ArmShort"},
            {"Tops_03.M_F00_008_03_Tops_ArmLong" , "BlendShape.N00_007_03_Tops.ArmLong"},
            {"Tops_03.M_F00_008_03_Tops_ArmWide00" , "BlendShape.N00_007_03_Tops.ArmWide00"},
            {"Tops_03.M_F00_008_03_Tops_ArmWide01" , "BlendShape.N00_007_03_Tops.ArmWide01"},
            {"Tops_03.M_F00_008_03_Tops_ArmWideFlat00" , "BlendShape.N00_007_03_Tops.ArmWideFlat00"},
            {"Tops_03.M_F00_008_03_Tops_ArmWideFlat01" , "BlendShape.N00_007_03_Tops.ArmWideFlat01"},
            {"Tops_03.M_F00_008_03_Tops_ArmPuff00" , "BlendShape.N00_007_03_Tops.ArmPuff00"},
            {"Tops_03.M_F00_008_03_Tops_ArmPuff01" , "BlendShape.N00_007_03_Tops.ArmPuff01"},
            {"Tops_03.M_F00_008_03_Tops_ArmSpread" , "BlendShape.N00_007_03_Tops.ArmSpread"},
            {"Tops_03.M_F00_008_03_Tops_WestWrinkle" , "BlendShape.N00_007_03_Tops.WestWrinkle"},
            {"Tops_03.M_F00_008_03_Tops_WaistFlat" , "BlendShape.N00_007_03_Tops.WaistFlat"},
            {"Tops_03.M_F00_008_03_Tops_WestThin00" , "BlendShape.N00_007_03_Tops.WestThin00"},
            {"Tops_03.M_F00_008_03_Tops_WestThin01" , "BlendShape.N00_007_03_Tops.WestThin01"},
            {"Tops_03.M_F00_008_03_Tops_WestThin02" , "BlendShape.N00_007_03_Tops.WestThin02"},
            {"Tops_03.M_F00_008_03_Tops_WestThin03" , "BlendShape.N00_007_03_Tops.WestThin03"},
            {"Tops_03.M_F00_008_03_Tops_WestThin04" , "BlendShape.N00_007_03_Tops.WestThin04"},
            {"Tops_03.M_F00_008_03_Tops_UnderWave" , "BlendShape.N00_007_03_Tops.UnderWave"},
            {"Tops_03.M_F00_008_03_Tops_UnderLong" , "BlendShape.N00_007_03_Tops.UnderLong"},
            {"Tops_03.M_F00_008_03_Tops_UnderShort" , "BlendShape.N00_007_03_Tops.UnderShort"},
            {"Tops_03.M_F00_008_03_Tops_UnderWide" , "BlendShape.N00_007_03_Tops.UnderWide"},
            {"Tops_03.M_F00_008_03_Tops_UnderTight" , "BlendShape.N00_007_03_Tops.UnderTight"},
            {"Tops_03.M_F00_008_03_Tops_UnderStretch" , "BlendShape.N00_007_03_Tops.UnderStretch"},
            
            {"Bottoms.M_M00_001_Bottoms_Crease" , "BlendShape.N00_001_01_Bottoms.Crease"},
            {"Bottoms.M_M00_001_Bottoms_Wide" , "BlendShape.N00_001_01_Bottoms.Wide"},
            {"Bottoms_01.M_M00_001_01_Bottoms_Crease" , "BlendShape.N00_001_01_Bottoms.Crease"},
            {"Bottoms_01.M_M00_001_01_Bottoms_Wide" , "BlendShape.N00_001_01_Bottoms.Wide"},
            {"Bottoms_01.M_M00_001_01_Bottoms_ShoesOut" , "BlendShape.N00_001_01_Bottoms.ShoesOut"},
            {"Bottoms_01.M_M00_001_01_Bottoms_ShoesIn" , "BlendShape.N00_001_01_Bottoms.ShoesIn"},
            {"Tops_02.M_M00_001_Tops_02_Sleeve1" , "BlendShape.N00_001_02_Tops.CuffTightness"},
            {"Tops_02.M_M00_001_Tops_02_Sleeve2" , "BlendShape.N00_001_02_Tops.SleeveCrease"},
            {"Tops_01.M_F00_002_01_Tops_Sleeve01" , "BlendShape.N00_002_01_Tops.SleeveWidth"},
            {"Tops_01.M_F00_002_01_Tops_Sleeve02" , "BlendShape.N00_002_01_Tops.CuffTightness"},
            {"Tops_01.M_F00_002_01_Tops_Skirt01" , "BlendShape.N00_002_01_Tops.SkirtLightness"},
            {"Tops_01.M_F00_002_01_Tops_Skirt02" , "BlendShape.N00_002_01_Tops.SkirtTipSpread"},
            {"Tops_01.M_F00_002_01_Tops_Skirt03" , "BlendShape.N00_002_01_Tops.SkirtALine"},
            {"Tops_01.M_F00_002_01_Tops_Skirt04" , "BlendShape.N00_002_01_Tops.SkirtLength"},
            {"Tops_01.M_F00_002_01_Tops_Skirt05" , "BlendShape.N00_002_01_Tops.SkirtPanier"},
            {"Tops_01.M_F00_002_01_Tops_Skirt06" , "BlendShape.N00_002_01_Tops.SkirtStraight"},
            {"Tops_01.M_F00_002_01_Tops_Flat01" , "BlendShape.N00_002_01_Tops.ShoulderFlat"},
            {"Tops_02.M_F00_002_02_Tops_Skirt01" , "BlendShape.N00_002_02_Tops.SkirtLightness"},
            {"Tops_02.M_F00_002_02_Tops_Skirt02" , "BlendShape.N00_002_02_Tops.SkirtTipSpread"},
            {"Tops_02.M_F00_002_02_Tops_Skirt03" , "BlendShape.N00_002_02_Tops.SkirtALine"},
            {"Tops_02.M_F00_002_02_Tops_Skirt04" , "BlendShape.N00_002_02_Tops.SkirtLength"},
            {"Tops_02.M_F00_002_02_Tops_Skirt05" , "BlendShape.N00_002_02_Tops.SkirtPanier"},
            {"Tops_02.M_F00_002_02_Tops_Skirt06" , "BlendShape.N00_002_02_Tops.SkirtStraight"},
            {"Tops_02.M_F00_002_02_Tops_Flat01" , "BlendShape.N00_002_02_Tops.ShoulderFlat"},
            {"Tops_03.M_F00_002_03_Tops_Sleeve01" , "BlendShape.N00_002_03_Tops.CuffTightness"},
            {"Tops_03.M_F00_002_03_Tops_Skirt01" , "BlendShape.N00_002_03_Tops.SkirtLightness"},
            {"Tops_03.M_F00_002_03_Tops_Skirt02" , "BlendShape.N00_002_03_Tops.SkirtTipSpread"},
            {"Tops_03.M_F00_002_03_Tops_Skirt03" , "BlendShape.N00_002_03_Tops.SkirtALine"},
            {"Tops_03.M_F00_002_03_Tops_Skirt04" , "BlendShape.N00_002_03_Tops.SkirtLength"},
            {"Tops_03.M_F00_002_03_Tops_Skirt05" , "BlendShape.N00_002_03_Tops.SkirtPanier"},
            {"Tops_03.M_F00_002_03_Tops_Skirt06" , "BlendShape.N00_002_03_Tops.SkirtStraight"},
            {"Tops_03.M_F00_002_03_Tops_Flat01" , "BlendShape.N00_002_03_Tops.ShoulderFlat"},
            {"Tops_04.M_F00_002_04_Tops_Sleeve01" , "BlendShape.N00_002_04_Tops.SleeveWidth"},
            {"Tops_04.M_F00_002_04_Tops_Sleeve02" , "BlendShape.N00_002_04_Tops.CuffTightness"},
            {"Tops_04.M_F00_002_04_Tops_Skirt01" , "BlendShape.N00_002_04_Tops.SkirtTipSpread"},
            {"Tops_04.M_F00_002_04_Tops_Flat01" , "BlendShape.N00_002_04_Tops.ShoulderFlat"},
            {"Shoes_01.M_M00_002_01_Shoes_Low" , "BlendShape.N00_002_01_Shoes.Low"},
            {"Tops_02.M_M00_003_Tops_02_Sleeve1" , "BlendShape.N00_001_02_Tops.CuffTightness"},
            {"Tops_02.M_M00_003_Tops_02_Sleeve2" , "BlendShape.N00_001_02_Tops.SleeveCrease"},
            {"Tops_01.M_M00_004_01_Tops_SleeveNarrow" , "BlendShape.N00_003_01_Tops.SleeveNarrow"},
            {"Tops_01.M_M00_004_01_Tops_WaistNarrow" , "BlendShape.N00_003_01_Tops.WaistWide"},
            {"Tops_01.M_M00_004_01_Tops_HeightLong" , "BlendShape.N00_003_01_Tops.HeightLong"},
            {"Shoes_01.M_M00_004_01_Shoes_Hi" , "BlendShape.N00_003_01_Shoes.High"},
            {"Shoes_01.M_M00_004_01_Shoes_HeelSmall" , "BlendShape.N00_003_01_Shoes.HeelSmall"},
            {"Tops_01.M_M00_005_01_Tops_SleeveLong" , "BlendShape.N00_004_01_Tops.SleeveLong"},
            {"Tops_01.M_M00_005_01_Tops_SleeveNarrow" , "BlendShape.N00_004_01_Tops.SleeveNarrow"},
            {"Tops_01.M_M00_005_01_Tops_WidthWide" , "BlendShape.N00_004_01_Tops.WidthWide"},
            {"Tops_01.M_M00_005_01_Tops_HightLong" , "BlendShape.N00_004_01_Tops.HeightLong"},
            {"Tops_01.M_M00_005_01_Tops_Skirt" , "BlendShape.N00_004_01_Tops.Skirt"},
            {"Shoes_01.M_M00_005_01_Shoes_Hi" , "BlendShape.N00_004_01_Shoes.Hi"},
            {"Shoes_01.M_M00_005_01_Shoes_Low" , "BlendShape.N00_004_01_Shoes.Low"},
            {"Tops_01.M_M00_006_01_Tops_SleeveThick" , "BlendShape.N00_005_01_Tops.SleeveThick"},
            {"Tops_01.M_M00_006_01_Tops_SleeveSqueeze" , "BlendShape.N00_005_01_Tops.SleeveSqueeze"},
            {"Tops_01.M_M00_006_01_Tops_SleeveCrease" , "BlendShape.N00_005_01_Tops.SleeveCrease"},
            {"Tops_01.M_M00_006_01_Tops_WidthWide" , "BlendShape.N00_005_01_Tops.WidthWide"},
            {"Tops_01.M_M00_006_01_Tops_HeightLong" , "BlendShape.N00_005_01_Tops.HeightLong"},
            {"Tops_01.M_M00_006_01_Tops_FoodNarrow" , "BlendShape.N00_005_01_Tops.HoodNarrow"},
            {"Tops_01.M_M00_006_01_Tops_Skirt" , "BlendShape.N00_005_01_Tops.Skirt"},
            {"Shoes_01.M_M00_006_01_Shoes_Hi" , "BlendShape.N00_005_01_Shoes.Hi"},
            {"Shoes_01.M_M00_006_01_Shoes_Low" , "BlendShape.N00_005_01_Shoes.Low"},
            {"Shoes.M_M00_007_01_Shoes_Hi" , "BlendShape.N00_006_01_Shoes.Hi"},
            {"Shoes.M_M00_007_01_Shoes_Low" , "BlendShape.N00_006_01_Shoes.Low"},
            {"Shoes_01.M_M00_007_01_Shoes_Hi" , "BlendShape.N00_006_01_Shoes.Hi"},
            {"Shoes_01.M_M00_007_01_Shoes_Low" , "BlendShape.N00_006_01_Shoes.Low"},
            {"Tops_01.M_M00_008_01_Tops_AllVolume" , "BlendShape.N00_007_01_Tops.AllVolume"},
            {"Tops_01.M_M00_008_01_Tops_NeckFlat" , "BlendShape.N00_007_01_Tops.NeckFlat"},
            {"Tops_01.M_M00_008_01_Tops_ShoulderCrees" , "BlendShape.N00_007_01_Tops.ShoulderCrees"},
            {"Tops_01.M_M00_008_01_Tops_ShoulderPuff00" , "BlendShape.N00_007_01_Tops.ShoulderPuff00"},
            {"Tops_01.M_M00_008_01_Tops_ShoulderPuff01" , "BlendShape.N00_007_01_Tops.ShoulderPuff01"},
            {"Tops_01.M_M00_008_01_Tops_ShoulderUP" , "BlendShape.N00_007_01_Tops.ShoulderUP"},
            {"Tops_01.M_M00_008_01_Tops_ShoulderWide" , "BlendShape.N00_007_01_Tops.ShoulderWide"},
            {"Tops_01.M_M00_008_01_Tops_ArmWrinkle" , "BlendShape.N00_007_01_Tops.ArmWrinkle"},
            {"Tops_01.M_M00_008_01_Tops_ArmRoll" , "BlendShape.N00_007_01_Tops.ArmRoll"},
            {"Tops_01.M_M00_008_01_Tops_ArmFat" , "BlendShape.N00_007_01_Tops.ArmFat"},
            {"Tops_01.M_M00_008_01_Tops_ArmShort" , "BlendShape.N00_007_01_Tops.ArmShort"},
            {"Tops_01.M_M00_008_01_Tops_ArmLong" , "BlendShape.N00_007_01_Tops.ArmLong"},
            {"Tops_01.M_M00_008_01_Tops_ArmWide00" , "BlendShape.N00_007_01_Tops.ArmWide00"},
            {"Tops_01.M_M00_008_01_Tops_ArmWide01" , "BlendShape.N00_007_01_Tops.ArmWide01"},
            {"Tops_01.M_M00_008_01_Tops_ArmWideFlat00" , "BlendShape.N00_007_01_Tops.ArmWideFlat00"},
            {"Tops_01.M_M00_008_01_Tops_ArmWideFlat01" , "BlendShape.N00_007_01_Tops.ArmWideFlat01"},
            {"Tops_01.M_M00_008_01_Tops_ArmPuff00" , "BlendShape.N00_007_01_Tops.ArmPuff00"},
            {"Tops_01.M_M00_008_01_Tops_ArmPuff01" , "BlendShape.N00_007_01_Tops.ArmPuff01"},
            {"Tops_01.M_M00_008_01_Tops_ArmSpread" , "BlendShape.N00_007_01_Tops.ArmSpread"},
            {"Tops_01.M_M00_008_01_Tops_WestWrinkle" , "BlendShape.N00_007_01_Tops.WestWrinkle"},
            {"Tops_01.M_M00_008_01_Tops_WaistFlat" , "BlendShape.N00_007_01_Tops.WaistFlat"},
            {"Tops_01.M_M00_008_01_Tops_WestThin00" , "BlendShape.N00_007_01_Tops.WestThin00"},
            {"Tops_01.M_M00_008_01_Tops_WestThin01" , "BlendShape.N00_007_01_Tops.WestThin01"},
            {"Tops_01.M_M00_008_01_Tops_WestThin02" , "BlendShape.N00_007_01_Tops.WestThin02"},
            {"Tops_01.M_M00_008_01_Tops_WestThin03" , "BlendShape.N00_007_01_Tops.WestThin03"},
            {"Tops_01.M_M00_008_01_Tops_WestThin04" , "BlendShape.N00_007_01_Tops.WestThin04"},
            {"Tops_01.M_M00_008_01_Tops_UnderWave" , "BlendShape.N00_007_01_Tops.UnderWave"},
            {"Tops_01.M_M00_008_01_Tops_UnderLong" , "BlendShape.N00_007_01_Tops.UnderLong"},
            {"Tops_01.M_M00_008_01_Tops_UnderShort" , "BlendShape.N00_007_01_Tops.UnderShort"},
            {"Tops_01.M_M00_008_01_Tops_UnderWide" , "BlendShape.N00_007_01_Tops.UnderWide"},
            {"Tops_01.M_M00_008_01_Tops_UnderTight" , "BlendShape.N00_007_01_Tops.UnderTight"},
            {"Tops_01.M_M00_008_01_Tops_UnderStretch" , "BlendShape.N00_007_01_Tops.UnderStretch"},
            {"Bottoms_01.M_M00_008_01_Bottoms_Crease" , "BlendShape.N00_001_01_Bottoms.Crease"},
            {"Bottoms_01.M_M00_008_01_Bottoms_Wide" , "BlendShape.N00_001_01_Bottoms.Wide"},
            {"Bottoms_01.M_M00_008_01_Bottoms_ShoesOut" , "BlendShape.N00_001_01_Bottoms.ShoesOut"},
            {"Bottoms_01.M_M00_008_01_Bottoms_ShoesIn" , "BlendShape.N00_001_01_Bottoms.ShoesIn"},
            {"Bottoms_02.M_M00_008_02_Bottoms_Crease" , "BlendShape.N00_001_02_Bottoms.Crease"},
            {"Bottoms_02.M_M00_008_02_Bottoms_Wide" , "BlendShape.N00_001_02_Bottoms.Wide"},
            {"Bottoms_02.M_M00_008_02_Bottoms_ShoesOut" , "BlendShape.N00_001_02_Bottoms.ShoesOut"},
            {"Bottoms_02.M_M00_008_02_Bottoms_ShoesIn" , "BlendShape.N00_001_02_Bottoms.ShoesIn"},
            {"Tops_02.M_M00_008_02_Tops_AllVolume" , "BlendShape.N00_007_02_Tops.AllVolume"},
            {"Tops_02.M_M00_008_02_Tops_ShoulderCrees" , "BlendShape.N00_007_02_Tops.ShoulderCrees"},
            {"Tops_02.M_M00_008_02_Tops_ShoulderPuff00" , "BlendShape.N00_007_02_Tops.ShoulderPuff00"},
            {"Tops_02.M_M00_008_02_Tops_ShoulderPuff01" , "BlendShape.N00_007_02_Tops.ShoulderPuff01"},
            {"Tops_02.M_M00_008_02_Tops_ShoulderUP" , "BlendShape.N00_007_02_Tops.ShoulderUP"},
            {"Tops_02.M_M00_008_02_Tops_ShoulderWide" , "BlendShape.N00_007_02_Tops.ShoulderWide"},
            {"Tops_02.M_M00_008_02_Tops_ArmWrinkle" , "BlendShape.N00_007_02_Tops.ArmWrinkle"},
            {"Tops_02.M_M00_008_02_Tops_ArmRoll" , "BlendShape.N00_007_02_Tops.ArmRoll"},
            {"Tops_02.M_M00_008_02_Tops_ArmFat" , "BlendShape.N00_007_02_Tops.ArmFat"},
            {"Tops_02.M_M00_008_02_Tops_ArmShort" , "BlendShape.N00_007_02_Tops.ArmShort"},
            {"Tops_02.M_M00_008_02_Tops_ArmLong" , "BlendShape.N00_007_02_Tops.ArmLong"},
            {"Tops_02.M_M00_008_02_Tops_ArmWide00" , "BlendShape.N00_007_02_Tops.ArmWide00"},
            {"Tops_02.M_M00_008_02_Tops_ArmWide01" , "BlendShape.N00_007_02_Tops.ArmWide01"},
            {"Tops_02.M_M00_008_02_Tops_ArmWideFlat00" , "BlendShape.N00_007_02_Tops.ArmWideFlat00"},
            {"Tops_02.M_M00_008_02_Tops_ArmWideFlat01" , "BlendShape.N00_007_02_Tops.ArmWideFlat01"},
            {"Tops_02.M_M00_008_02_Tops_ArmPuff00" , "BlendShape.N00_007_02_Tops.ArmPuff00"},
            {"Tops_02.M_M00_008_02_Tops_ArmPuff01" , "BlendShape.N00_007_02_Tops.ArmPuff01"},
            {"Tops_02.M_M00_008_02_Tops_ArmSpread" , "BlendShape.N00_007_02_Tops.ArmSpread"},
            {"Tops_02.M_M00_008_02_Tops_WestWrinkle" , "BlendShape.N00_007_02_Tops.WestWrinkle"},
            {"Tops_02.M_M00_008_02_Tops_WaistFlat" , "BlendShape.N00_007_02_Tops.WaistFlat"},
            {"Tops_02.M_M00_008_02_Tops_WestThin00" , "BlendShape.N00_007_02_Tops.WestThin00"},
            {"Tops_02.M_M00_008_02_Tops_WestThin01" , "BlendShape.N00_007_02_Tops.WestThin01"},
            {"Tops_02.M_M00_008_02_Tops_WestThin02" , "BlendShape.N00_007_02_Tops.WestThin02"},
            {"Tops_02.M_M00_008_02_Tops_WestThin03" , "BlendShape.N00_007_02_Tops.WestThin03"},
            {"Tops_02.M_M00_008_02_Tops_WestThin04" , "BlendShape.N00_007_02_Tops.WestThin04"},
            {"Tops_02.M_M00_008_02_Tops_UnderWave" , "BlendShape.N00_007_02_Tops.UnderWave"},
            {"Tops_02.M_M00_008_02_Tops_UnderLong" , "BlendShape.N00_007_02_Tops.UnderLong"},
            {"Tops_02.M_M00_008_02_Tops_UnderShort" , "BlendShape.N00_007_02_Tops.UnderShort"},
            {"Tops_02.M_M00_008_02_Tops_UnderWide" , "BlendShape.N00_007_02_Tops.UnderWide"},
            {"Tops_02.M_M00_008_02_Tops_UnderTight" , "BlendShape.N00_007_02_Tops.UnderTight"},
            {"Tops_02.M_M00_008_02_Tops_UnderStretch" , "BlendShape.N00_007_02_Tops.UnderStretch"},
            {"Tops_03.M_M00_008_03_Tops_AllVolume" , "BlendShape.N00_007_03_Tops.AllVolume"},
            {"Tops_03.M_M00_008_03_Tops_NeckWrinkle" , "BlendShape.N00_007_03_Tops.NeckWrinkle"},
            {"Tops_03.M_M00_008_03_Tops_NeckWave" , "BlendShape.N00_007_03_Tops.NeckWave"},
            {"Tops_03.M_M00_008_03_Tops_NeckInside" , "BlendShape.N00_007_03_Tops.NeckInside"},
            {"Tops_03.M_M00_008_03_Tops_NeckWide" , "BlendShape.N00_007_03_Tops.NeckWide"},
            {"Tops_03.M_M00_008_03_Tops_NeckNarrow" , "BlendShape.N00_007_03_Tops.NeckNarrow"},
            {"Tops_03.M_M00_008_03_Tops_NeckHigh" , "BlendShape.N00_007_03_Tops.NeckHigh"},
            {"Tops_03.M_M00_008_03_Tops_NeckLow" , "BlendShape.N00_007_03_Tops.NeckLow"},
            {"Tops_03.M_M00_008_03_Tops_NeckVolume" , "BlendShape.N00_007_03_Tops.NeckVolume"},
            {"Tops_03.M_M00_008_03_Tops_ShoulderCrees" , "BlendShape.N00_007_03_Tops.ShoulderCrees"},
            {"Tops_03.M_M00_008_03_Tops_ShoulderPuff00" , "BlendShape.N00_007_03_Tops.ShoulderPuff00"},
            {"Tops_03.M_M00_008_03_Tops_ShoulderPuff01" , "BlendShape.N00_007_03_Tops.ShoulderPuff01"},
            {"Tops_03.M_M00_008_03_Tops_ShoulderUP" , "BlendShape.N00_007_03_Tops.ShoulderUP"},
            {"Tops_03.M_M00_008_03_Tops_ShoulderWide" , "BlendShape.N00_007_03_Tops.ShoulderWide"},
            {"Tops_03.M_M00_008_03_Tops_ArmWrinkle" , "BlendShape.N00_007_03_Tops.ArmWrinkle"},
            {"Tops_03.M_M00_008_03_Tops_ArmRoll" , "BlendShape.N00_007_03_Tops.ArmRoll"},
            {"Tops_03.M_M00_008_03_Tops_ArmFat" , "BlendShape.N00_007_03_Tops.ArmFat"},
            {"Tops_03.M_M00_008_03_Tops_ArmShort" , "BlendShape.N00_007_03_Tops.ArmShort"},
            {"Tops_03.M_M00_008_03_Tops_ArmLong" , "BlendShape.N00_007_03_Tops.ArmLong"},
            {"Tops_03.M_M00_008_03_Tops_ArmWide00" , "BlendShape.N00_007_03_Tops.ArmWide00"},
            {"Tops_03.M_M00_008_03_Tops_ArmWide01" , "BlendShape.N00_007_03_Tops.ArmWide01"},
            {"Tops_03.M_M00_008_03_Tops_ArmWideFlat00" , "BlendShape.N00_007_03_Tops.ArmWideFlat00"},
            {"Tops_03.M_M00_008_03_Tops_ArmWideFlat01" , "BlendShape.N00_007_03_Tops.ArmWideFlat01"},
            {"Tops_03.M_M00_008_03_Tops_ArmPuff00" , "BlendShape.N00_007_03_Tops.ArmPuff00"},
            {"Tops_03.M_M00_008_03_Tops_ArmPuff01" , "BlendShape.N00_007_03_Tops.ArmPuff01"},
            {"Tops_03.M_M00_008_03_Tops_ArmSpread" , "BlendShape.N00_007_03_Tops.ArmSpread"},
            {"Tops_03.M_M00_008_03_Tops_WestWrinkle" , "BlendShape.N00_007_03_Tops.WestWrinkle"},
            {"Tops_03.M_M00_008_03_Tops_WaistFlat" , "BlendShape.N00_007_03_Tops.WaistFlat"},
            {"Tops_03.M_M00_008_03_Tops_WestThin00" , "BlendShape.N00_007_03_Tops.WestThin00"},
            {"Tops_03.M_M00_008_03_Tops_WestThin01" , "BlendShape.N00_007_03_Tops.WestThin01"},
            {"Tops_03.M_M00_008_03_Tops_WestThin02" , "BlendShape.N00_007_03_Tops.WestThin02"},
            {"Tops_03.M_M00_008_03_Tops_WestThin03" , "BlendShape.N00_007_03_Tops.WestThin03"},
            {"Tops_03.M_M00_008_03_Tops_WestThin04" , "BlendShape.N00_007_03_Tops.WestThin04"},
            {"Tops_03.M_M00_008_03_Tops_UnderWave" , "BlendShape.N00_007_03_Tops.UnderWave"},
            {"Tops_03.M_M00_008_03_Tops_UnderLong" , "BlendShape.N00_007_03_Tops.UnderLong"},
            {"Tops_03.M_M00_008_03_Tops_UnderShort" , "BlendShape.N00_007_03_Tops.UnderShort"},
            {"Tops_03.M_M00_008_03_Tops_UnderWide" , "BlendShape.N00_007_03_Tops.UnderWide"},
            {"Tops_03.M_M00_008_03_Tops_UnderTight" , "BlendShape.N00_007_03_Tops.UnderTight"},
            {"Tops_03.M_M00_008_03_Tops_UnderStretch" , "BlendShape.N00_007_03_Tops.UnderStretch"}
        };
        
        /// <summary>
        /// Translates one stored blend shape key and value into the N00 key and value, or returns
        /// null when the key has no mapping. The table is chosen by mesh id, and the inversion flag
        /// is taken from the source key before renaming. Example: with a mesh id lacking "F00_001",
        /// key "Tops_01.M_M00_004_01_Tops_WaistNarrow" and value 25 give
        /// ("BlendShape.N00_003_01_Tops.WaistWide", 75).
        /// </summary>
        private static (string, float)? UpgradeBlendShapeKeyValue(string meshId, string blendShapeKeyName, float value)
        {
            // This must run before the rename below, because invertedPhysicalKeys holds source
            // names and a renamed key would never match.
            var invert = invertedPhysicalKeys.Contains(blendShapeKeyName);

            // Both substrings are required: an F00_001 mesh without "Tops" uses the general table.
            // On a matching mesh, keys missing from this small table are dropped even when the
            // general table knows them.
            if (meshId.Contains("F00_001") && meshId.Contains("Tops"))
            {
                if (!physicalKeyToCompatKey_F00_001_Tops.ContainsKey(blendShapeKeyName))
                {
                    // A miss is only logged as a warning; the null return makes callers drop this
                    // key instead of failing the conversion.
                    Debug.LogWarning("No physical key: " + blendShapeKeyName + " for mesh " + meshId);
                    return null;
                }
                blendShapeKeyName = physicalKeyToCompatKey_F00_001_Tops[blendShapeKeyName];
            }
            else
            {
                // Every mesh outside the F00_001 Tops case, whether F00 or M00, shares this one
                // table.
                if (!physicalKeyToCompatKey.ContainsKey(blendShapeKeyName))
                {
                    Debug.LogWarning("No physical key: " + blendShapeKeyName + " for mesh " + meshId);
                    return null;    
                }
                blendShapeKeyName = physicalKeyToCompatKey[blendShapeKeyName];
            }

            // Mirrors the value within 0 to 100, so 25 becomes 75 and 100 becomes 0. Values are
            // not clamped, so 120 would become -20.
            if (invert)
            {
                value = 100 - value;
            }

            // Only the renamed key and the possibly inverted value leave this method; the mesh id
            // serves only to choose the table and to write the warning.
            return (blendShapeKeyName, value);
        }
    }
}
