/*
 * Builds skin source data for a face or body group from a beta VRoid file. A file without a
 * current clothing preset id is rejected. GetPresetMaterialIdAndNormalMapTextureBytes resolves
 * that preset through shared asset storage to a single _SKIN material, returning its preset
 * material id and its bump map image bytes. Convert then looks for a file material with that
 * preset id, first inside the current clothing set and then anywhere in the file. It takes color
 * and shade color from that material and the remaining override fields from the definition.
 * Finally it loads the main texture and the normal map and combines them with the definition's
 * skin modifier values.
 */
using UnityEngine;
using System;
using System.Linq;
using CyveZo.Common.Json;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Skin;
using CyveZo.TransferableGenerator.N00;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    public static class BetaVRoidFileToSkinConverter
    {
        public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs,
            ITransferableGroupDef transferableGroupDef)
        {
            // Throws InvalidCastException for inputs that are not beta VRoid file inputs.
            var inputData_ = (BetaVRoidFileInputData)inputData;
            var betaVRoidFile = inputData_.BetaVRoidFile;

            // This materials dictionary serves both the clothing-set search and the fallback
            // search below.
            var materialsJsonObject = betaVRoidFile.clothingJsonObject["materials"];

            // Null and wrong-typed args both raise ArgumentNullException.
            var args = inputDataConvertArgs as InputDataConvertArgs.SkinInputDataConvertArgs ?? throw new ArgumentNullException(nameof(inputDataConvertArgs));

            var currentClothingPresetIdJsonObject = betaVRoidFile.clothingJsonObject["currentClothingPresetId"];

            var currentClothingPresetId = currentClothingPresetIdJsonObject.StringValue;
            if (string.IsNullOrEmpty(currentClothingPresetId))
            {
                // Edit モードで保存したファイルは、"currentClothingPresetId" を持たない。
                // JSONの作りが編集前の状態に戻されていたり、中身が複数あるのでたくさんの資源が必要だったりと面倒な都合があるため、編集モードには対応しない。
                throw new InvalidOperationException();
            }

            // The preset id and normal map come from shared storage, not from the file. This
            // throws for any group type other than skin face or skin body.
            var (presetMaterialId, normalMapTextureBytes) =
                GetPresetMaterialIdAndNormalMapTextureBytes(currentClothingPresetId, args.transferableGroupType);

            // Left at default so the IsNull checks below can tell whether any search found a
            // match.
            JsonObject presetMaterial = default;
            // All three lookups must succeed: the set id key, the clothingSets key and that set's
            // entry. If any fails, the nested search is skipped and only the file-wide fallback
            // runs.
            if (betaVRoidFile.clothingJsonObject.DictionaryTryGetValue("currentClothingSetId",
                out var currentClothingSetIdJsonObject)
                && betaVRoidFile.clothingJsonObject.DictionaryTryGetValue("clothingSets",
                    out var clothingSetsJsonObject)
                && clothingSetsJsonObject.DictionaryTryGetValue(currentClothingSetIdJsonObject.StringValue,
                    out var clothingSetJsonObject)
            )
            {
                // Walks the set's part groups, then their parts, then their material ids. Unknown
                // ids and entries without the expected list key are skipped without error.
                foreach (var partGroupIdJsonObject in clothingSetJsonObject["partGroupIds"].ListEnumerable)
                {
                    if (betaVRoidFile.clothingJsonObject["partGroups"].DictionaryTryGetValue(
                        partGroupIdJsonObject.StringValue, out var partGroupJsonObject)
                        && partGroupJsonObject.DictionaryContainsKey("partIds")
                    )
                    {
                        foreach (var partIdJsonObject in partGroupJsonObject["partIds"].ListEnumerable)
                        {
                            if (betaVRoidFile.clothingJsonObject["parts"].DictionaryTryGetValue(
                                partIdJsonObject.StringValue, out var partJsonObject)
                                && partJsonObject.DictionaryContainsKey("materialIds")
                            )
                            {
                                foreach (var materialIdJsonObject in partJsonObject["materialIds"].ListEnumerable)
                                {
                                    if (materialsJsonObject.DictionaryTryGetValue(
                                        materialIdJsonObject.StringValue, out var current)
                                        && current["presetMaterialId"].StringValue == presetMaterialId
                                    )
                                    {
                                        // There is no break here, so the last match wins. For
                                        // example, if two materials in the set share the preset
                                        // id, the one enumerated later is kept.
                                        presetMaterial = current;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (presetMaterial.IsNull)
            {
                // Fallback: the first material anywhere in the file whose preset id matches, in
                // dictionary enumeration order.
                presetMaterial = materialsJsonObject.DictionaryValueEnumerable.FirstOrDefault(x => x["presetMaterialId"].StringValue == presetMaterialId);
            }

            if (presetMaterial.IsNull)
            {
                throw new System.ArgumentException($"No matching presetMaterial found: {presetMaterialId}");
            }

            // These loops only write the color parameter names to the Unity log; the result does
            // not depend on them.
            foreach (var colorParameterEditInfoJsonObject in presetMaterial["colorParameterEditInfos"].ListEnumerable)
            {
                foreach(var parameterNameJsonObject in colorParameterEditInfoJsonObject["parameterNames"].ListEnumerable)
                {
                    Debug.Log(parameterNameJsonObject.StringValue);
                }
            }

            // The definition supplies every override field except color and shade color.
            var materialOverrideInitialValueOriginal = args.definition.materialOverrideInitialValue;
            // Color and shade color are read from the chosen material and resolved against the
            // file's colors table.
            var (color, shadeColor) = JsonObjectUtil.GetMaterialOverrideColors(presetMaterial,
                    betaVRoidFile.clothingJsonObject["colors"]
                );

            var materialOverrideInitialValue = new MaterialOverrideInitialValue(
                color: color,
                shadeColor: shadeColor,
                emissionColor: materialOverrideInitialValueOriginal.emissionColor,
                outlineColor: materialOverrideInitialValueOriginal.outlineColor,
                normalMapWeight: materialOverrideInitialValueOriginal.normalMapWeight,
                colorDisabled: materialOverrideInitialValueOriginal.colorDisabled,
                shadeColorDisabled: materialOverrideInitialValueOriginal.shadeColorDisabled,
                emissionColorDisabled: materialOverrideInitialValueOriginal.emissionColorDisabled,
                normalMapWeightDisabled: materialOverrideInitialValueOriginal.normalMapWeightDisabled
            );

            // Here isArbitrary only affects image loading; skin never applies the gray conversion.
            var isArbitrary = bundleContext.context.baseCollection != null;

            var sourceImage = ImageLoadUtil.GetSourceImage(bundleContext, betaVRoidFile, isArbitrary, presetMaterial, grayscale: false);

            // The normal map is decoded from the bytes found in shared storage, with the preset
            // material id passed along.
            var blendSourceImage = ImageLoadUtil.ImageBytesToSourceImage(bundleContext, normalMapTextureBytes, grayscale: false,
                presetMaterialId
            );

            var sourceData = new SourceData(
                materialOverrideValues: materialOverrideInitialValue,
                texture: sourceImage,
                skinColorModifierValues: args.definition.skinColorModifierInitialValues,
                normalMapTexture: blendSourceImage
            );

            return new InputDataConverter.Result<ISourceData>(
                sourceData: sourceData, givenTransferableResourceName: null
            );
        }

        /// <summary>
        /// Maps the group type to face or body id suffixes, then narrows the preset recipe's part
        /// groups, that group's parts, and that part's materials to exactly one match at each
        /// level. Any other count throws InvalidOperationException with the counts and ids in the
        /// message.
        /// </summary>
        internal static (string, byte[]) GetPresetMaterialIdAndNormalMapTextureBytes(string currentClothingPresetId, string transferableGroupType)
        {
            string partGroupIdPostfix;
            string partIdPostfix;

            // Only the skin face and skin body group types are accepted.
            if (transferableGroupType == Generators.skinFaceTransferableGroupDef.TransferableGroupType)
            {
                partGroupIdPostfix = "_Face.partgroup";
                partIdPostfix = "_Face.part";
            }
            else if (transferableGroupType == Generators.skinBodyTransferableGroupDef.TransferableGroupType)
            {
                partGroupIdPostfix = "_Body.partgroup";
                partIdPostfix = "_Body.part";
            }
            else
            {
                // The exception message is only the parameter name.
                throw new ArgumentException(nameof(transferableGroupType));
            }

            var currentClothingPresetRecipe = BetaAssetStorage.GetSharedRecipe(currentClothingPresetId);

            // For example, with the face type, ["X_Face.partgroup", "X_Body.partgroup"] keeps one
            // id. Zero or two ids ending in the suffix fail the check below.
            var partGroups = currentClothingPresetRecipe["partGroupIds"].ListEnumerable.Select(x => x.StringValue)
                .Where(id => id.EndsWith(partGroupIdPostfix)).Select(BetaAssetStorage.GetPartGroup).ToArray();
            if (partGroups.Length != 1)
            {
                throw new InvalidOperationException(
                    $"part groups length != 1 but {partGroups.Length}, {nameof(currentClothingPresetId)}.{nameof(transferableGroupType)}: {currentClothingPresetId}.{transferableGroupType}"
                );
            }
            var currentPartGroup = partGroups[0];

            var parts = currentPartGroup["partIds"].ListEnumerable.Select(x => x.StringValue)
                .Where(id => id.EndsWith(partIdPostfix)).Select(BetaAssetStorage.GetPart).ToArray();
            if (parts.Length != 1)
            {
                throw new InvalidOperationException(
                    $"parts length != 1 but {parts.Length}, {nameof(currentClothingPresetId)}.{nameof(transferableGroupType)}: {currentClothingPresetId}.{transferableGroupType}"
                );
            }
            var currentPart = parts[0];

            // The material suffix is the same for face and body; the part chosen above already
            // separates the two.
            var materials = currentPart["materialIds"].ListEnumerable.Select(x => x.StringValue)
                .Where(id => id.EndsWith("_SKIN.material")).Select(BetaAssetStorage.GetMaterial).ToArray();
            if (materials.Length != 1)
            {
                throw new InvalidOperationException(
                    $"materials length != 1 but {materials.Length}, {nameof(currentClothingPresetId)}.{nameof(transferableGroupType)}: {currentClothingPresetId}.{transferableGroupType}"
                );
            }
            var currentMaterial = materials[0];
            // Follows textureParameters → _BumpMap → body → textureId to reach the bump map
            // texture record.
            var textureParametersJsonObject = currentMaterial["textureParameters"];
            var bumpMapJsonObject = textureParametersJsonObject["_BumpMap"];
            var bodyJsonObject = bumpMapJsonObject["body"];
            var textureIdJsonObject = bodyJsonObject["textureId"];

            // The texture record points to an image id, and the image bytes are then fetched by
            // that id.
            var bumpMapTexture = BetaAssetStorage.GetTexture(textureIdJsonObject.StringValue);

            // This preset id is what Convert matches against the file's materials.
            var texturePresetMaterialId = currentMaterial["presetMaterialId"].StringValue;
            var imageIdJsonObject = bumpMapTexture["imageId"];

            return (texturePresetMaterialId, BetaAssetStorage.GetBytes(imageIdJsonObject.StringValue));
        }
    }
}
