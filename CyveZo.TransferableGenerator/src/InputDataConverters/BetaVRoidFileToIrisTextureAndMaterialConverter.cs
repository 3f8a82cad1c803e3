/*
 * Reads a beta-format file's clothing JSON, picks the first material whose preset id is among the
 * requested ids, and turns it into iris source data. The material override value comes from the
 * file's colors unless the args ask to ignore them outside arbitrary generation. Both eyes receive
 * the same overlay color from the definition.
 */
using System;
using System.Linq;
using CyveZo.Common.Json;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.IrisTextureAndMaterial;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    /// <summary>
    /// Converts a saved beta-format file into iris texture and material source data.
    /// </summary>
    public static class BetaVRoidFileToIrisTextureAndMaterialConverter
    {
        public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs,
            ITransferableGroupDef transferableGroupDef)
        {
            // A direct cast, so input data of any other type throws InvalidCastException.
            var inputData_ = (BetaVRoidFileInputData)inputData;
            var betaVRoidFile = inputData_.BetaVRoidFile;

            // Because of the as-cast, args of another type also throw ArgumentNullException, not
            // only null args.
            var materialIdInputDataConvertArgs = inputDataConvertArgs as InputDataConvertArgs.IrisTextureInputDataConvertArgs ?? throw new ArgumentNullException(nameof(inputDataConvertArgs));

            // A base collection on the context marks arbitrary generation, which decides the color
            // source, the graying and the disabled flag below.
            var isArbitrary = bundleContext.context.baseCollection != null;

            var materialsJsonObject = betaVRoidFile.clothingJsonObject["materials"];
            // First throws when no material matches any requested id; otherwise the earliest match
            // in dictionary order is used.
            var presetMaterial = materialsJsonObject.DictionaryValueEnumerable.First(x => materialIdInputDataConvertArgs.materialIds.Contains(x["presetMaterialId"].StringValue));

            // Unlike the colorable converters, a missing "colors" entry is tolerated here and
            // passed on as the default out value.
            betaVRoidFile.clothingJsonObject.DictionaryTryGetValue("colors", out var colorsJsonObject);
            // The definition's value is kept only when file colors are ignored and generation is
            // not arbitrary.
            var materialOverrideInitialValue = (materialIdInputDataConvertArgs.ignoreBetaMaterialColor && !isArbitrary)
                ? materialIdInputDataConvertArgs.definition.materialOverrideInitialValue
                : JsonObjectUtil.GetMaterialOverrideValue(presetMaterial,
                    materialIdInputDataConvertArgs.definition.materialOverrideInitialValue, colorsJsonObject);

            // The iris image is always grayed outside arbitrary generation, with no args flag
            // involved.
            var sourceImage = ImageLoadUtil.GetSourceImage(bundleContext, betaVRoidFile, isArbitrary, presetMaterial, !isArbitrary);
            // The disabled flag equals isArbitrary, so the overlay is active exactly when the
            // image was grayed.
            var sourceData = new SourceData(
                materialOverrideInitialValue,
                new IrisTextureValues(
                    leftOverlayColor: materialIdInputDataConvertArgs.definition.colorableTextureInitialValues.overlayColor,
                    rightOverlayColor: materialIdInputDataConvertArgs.definition.colorableTextureInitialValues.overlayColor,
                    mainImage: sourceImage,
                    disabled: isArbitrary
                )
            );

            // The result carries no given resource name.
            return new InputDataConverter.Result<ISourceData>(
                sourceData: sourceData, givenTransferableResourceName: null
            );
        }
    }
}
