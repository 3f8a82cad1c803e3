/*
 * Turns a beta VRoid file input into source data for a colorable overlay texture and its material.
 * It picks the first material in the clothing JSON whose preset id is one of the requested ids.
 * The material override value comes either from the definition's defaults or from that material
 * resolved against the file's color table. The material's image is then loaded, grayscale when
 * asked, and both are wrapped in SourceData. A base collection in the bundle context (isArbitrary)
 * turns off both the ignore-color option and the gray conversion.
 */
using System;
using System.Linq;
using CyveZo.Common.Json;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.ColorableOverlayTextureAndMaterial;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    public static class BetaVRoidFileToColorableOverlayTextureAndMaterialConverter
    {
        public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs,
            ITransferableGroupDef transferableGroupDef)
        {
            // The cast throws InvalidCastException for any other input type, so callers must route
            // only beta VRoid file inputs here.
            var inputData_ = (BetaVRoidFileInputData)inputData;
            var betaVRoidFile = inputData_.BetaVRoidFile;

            // A null argument and an argument of the wrong args type both end in
            // ArgumentNullException.
            var materialIdInputDataConvertArgs = inputDataConvertArgs as InputDataConvertArgs.ColorableOverlayTextureInputDataConvertArgs ?? throw new ArgumentNullException(nameof(inputDataConvertArgs));

            var isArbitrary = bundleContext.context.baseCollection != null;

            var materialsJsonObject = betaVRoidFile.clothingJsonObject["materials"];
            // First throws if no material matches. If several match, the first in dictionary
            // enumeration order wins.
            var presetMaterial = materialsJsonObject.DictionaryValueEnumerable.First(x => materialIdInputDataConvertArgs.materialIds.Contains(x["presetMaterialId"].StringValue));

            // Definition defaults are used only when the ignore flag is set and there is no base
            // collection; otherwise the colors come from the file.
            var materialOverrideInitialValue = (materialIdInputDataConvertArgs.ignoreBetaMaterialColor && !isArbitrary)
                ? materialIdInputDataConvertArgs.definition.materialOverrideInitialValue
                : JsonObjectUtil.GetMaterialOverrideValue(presetMaterial,
                    materialIdInputDataConvertArgs.definition.materialOverrideInitialValue, betaVRoidFile.clothingJsonObject["colors"]);

            var makeGray = materialIdInputDataConvertArgs.makeGray && !isArbitrary;
            var sourceImage = ImageLoadUtil.GetSourceImage(bundleContext, betaVRoidFile, isArbitrary, presetMaterial, makeGray);
            // The overlay's disabled flag is the inverse of makeGray, so the overlay is active
            // only when the image was loaded in grayscale.
            var sourceData = new SourceData(
                materialOverrideInitialValue,
                new ColorableTextureValues(
                    overlayColor: materialIdInputDataConvertArgs.definition.colorableTextureInitialValues.overlayColor,
                    mainImage: sourceImage,
                    disabled: !makeGray
                )
            );

            // No resource name is supplied with the result.
            return new InputDataConverter.Result<ISourceData>(
                sourceData: sourceData, givenTransferableResourceName: null
            );
        }
    }
}
