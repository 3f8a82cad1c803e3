/*
 * Builds colorable texture-and-material source data from a beta VRoid file, with the same steps as
 * the overlay converter above but with the ColorableTextureAndMaterial types. It finds the first
 * clothing material whose preset id is among the requested ids. It then takes material override
 * values from the definition or from that material and the file's colors, loads the image,
 * grayscale when requested, and packs both into SourceData. A base collection in the context
 * disables the ignore-color and gray options.
 */
using System;
using System.Linq;
using CyveZo.Common.Json;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.ColorableTextureAndMaterial;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    public static class BetaVRoidFileToColorableTextureAndMaterialConverter
    {
        public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs,
            ITransferableGroupDef transferableGroupDef)
        {
            // Any input that is not a beta VRoid file input fails this cast with
            // InvalidCastException.
            var inputData_ = (BetaVRoidFileInputData)inputData;
            var betaVRoidFile = inputData_.BetaVRoidFile;

            // Null and mismatched args types both surface as ArgumentNullException.
            var materialIdInputDataConvertArgs = inputDataConvertArgs as InputDataConvertArgs.ColorableTextureInputDataConvertArgs ?? throw new ArgumentNullException(nameof(inputDataConvertArgs));

            var isArbitrary = bundleContext.context.baseCollection != null;

            var materialsJsonObject = betaVRoidFile.clothingJsonObject["materials"];
            // Throws when no material has a requested preset id; with several matches, enumeration
            // order decides.
            var presetMaterial = materialsJsonObject.DictionaryValueEnumerable.First(x => materialIdInputDataConvertArgs.materialIds.Contains(x["presetMaterialId"].StringValue));

            // When arbitrary, the file's colors are always used, even if the ignore flag is set.
            var materialOverrideInitialValue = (materialIdInputDataConvertArgs.ignoreBetaMaterialColor && !isArbitrary)
                ? materialIdInputDataConvertArgs.definition.materialOverrideInitialValue
                : JsonObjectUtil.GetMaterialOverrideValue(presetMaterial,
                    materialIdInputDataConvertArgs.definition.materialOverrideInitialValue, betaVRoidFile.clothingJsonObject["colors"]);

            var makeGray = materialIdInputDataConvertArgs.makeGray && !isArbitrary;
            var sourceImage = ImageLoadUtil.GetSourceImage(bundleContext, betaVRoidFile, isArbitrary, presetMaterial, makeGray);
            // The texture is marked disabled unless it was made gray.
            var sourceData = new SourceData(
                materialOverrideInitialValue,
                new ColorableTextureValues(
                    overlayColor: materialIdInputDataConvertArgs.definition.colorableTextureInitialValues.overlayColor,
                    mainImage: sourceImage,
                    disabled: !makeGray
                )
            );

            return new InputDataConverter.Result<ISourceData>(
                sourceData: sourceData, givenTransferableResourceName: null
            );
        }
    }
}
