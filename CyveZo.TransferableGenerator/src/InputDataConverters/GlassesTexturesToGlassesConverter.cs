/*
 * Turns the four image byte arrays of glasses textures input data into source images. It packs
 * them with the args' part group preset id and the definition's defaults into glasses source data.
 * Overlay colors, disabled flags and material override values come unchanged from the definition,
 * and the blend shape table is left empty.
 */
using System;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Glasses;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    /// <summary>
    /// Builds glasses source data from raw frame and lens images plus their matcap images.
    /// </summary>
    public static class GlassesTexturesToGlassesConverter
    {
        public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs,
            ITransferableGroupDef transferableGroupDef)
        {
            // A direct cast, so input data of any other type throws InvalidCastException.
            var inputData_ = (GlassesTexturesInputData)inputData;

            // Args of another type also throw ArgumentNullException, not only null args.
            var args = inputDataConvertArgs as InputDataConvertArgs.GlassesInputDataConvertArgs ?? throw new ArgumentNullException(nameof(inputDataConvertArgs));

            // The matcap images are the blend sources; the plain images go into the colorable
            // texture values.
            var frameSourceImageForBlend =
                ImageLoadUtil.ImageBytesToSourceImage(bundleContext, inputData_.frameMatcapBytes);

            var frameSourceImage =
                ImageLoadUtil.ImageBytesToSourceImage(bundleContext, inputData_.frameBytes);

            // As with the frame, the lens matcap image is the blend source and the plain lens
            // image is the colorable one.
            var lensSourceImageForBlend = ImageLoadUtil.ImageBytesToSourceImage(bundleContext, inputData_.lensMatcapBytes);
            var lensSourceImage =
                ImageLoadUtil.ImageBytesToSourceImage(bundleContext, inputData_.lensBytes);

            // The first two arguments are positional and must stay in frame, then lens order, both
            // being matcap images.
            var sourceData = new SourceData(
                frameSourceImageForBlend, lensSourceImageForBlend,

                partGroupPresetId: args.partGroupPresetId,

                blendShapeValues: new System.Collections.Generic.Dictionary<string, float>(),
                frameMaterialOverrideInitialValue: args.definition.frameMaterialOverrideInitialValue,
                lensMaterialOverrideInitialValue: args.definition.lensMaterialOverrideInitialValue,
                frameColorableTextureValues: new ColorableTextureValues(
                    args.definition.frameColorableTextureInitialValues.overlayColor,
                    frameSourceImage,
                    args.definition.frameColorableTextureInitialValues.disabled
                ),
                lensColorableTextureValues: new ColorableTextureValues(
                    args.definition.lensColorableTextureInitialValues.overlayColor,
                    lensSourceImage,
                    args.definition.lensColorableTextureInitialValues.disabled
                )
            );

            // The result carries no given resource name.
            return new InputDataConverter.Result<ISourceData>(
                sourceData: sourceData, givenTransferableResourceName: null
            );
        }
    }
}
