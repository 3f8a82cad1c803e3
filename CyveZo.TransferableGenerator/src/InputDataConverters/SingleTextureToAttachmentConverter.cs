/*
 * Turns a single texture's bytes into attachment source data. The bytes are loaded as a color (not
 * grayscale) source image. That image is paired with the definition's overlay color and disable
 * flag, the part group preset id from the convert args, an empty blend-shape map and material
 * override colors from the definition. The transferable group definition parameter is never read.
 */
using System;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Attachment;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class SingleTextureToAttachmentConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      // This is a direct cast, so any input of another type throws InvalidCastException.
      var singleTextureInputData = (SingleTextureInputData)inputData;
      // The "as" followed by "??" means a null argument and an argument of another type both end
      // in ArgumentNullException.
      var convertArgs =
          inputDataConvertArgs as
          AttachmentInputDataConvertArgs ??
          throw new ArgumentNullException(nameof(inputDataConvertArgs));
      var sourceImage = ImageLoadUtil.ImageBytesToSourceImage(
          bundleContext,
          singleTextureInputData.textureBytes,
          grayscale: false,
          uvConversionMaterialId: null);

      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              new ColorableTextureValues(
                  convertArgs.definition.colorableTextureInitialValues.overlayColor,
                  sourceImage,
                  convertArgs.definition.colorableTextureInitialValues.disabled),
              convertArgs.partGroupPresetId,
              new System.Collections.Generic.Dictionary<string, float>(),
              new MaterialOverrideInitialValue(
                  convertArgs.definition.materialOverrideInitialValue.color,
                  convertArgs.definition.materialOverrideInitialValue.shadeColor,
                  convertArgs.definition.materialOverrideInitialValue.emissionColor,
                  convertArgs.definition.materialOverrideInitialValue.outlineColor,
                  1.0f,
                  colorDisabled: false,
                  shadeColorDisabled: false,
                  emissionColorDisabled: false,
                  normalMapWeightDisabled: false)),
          givenTransferableResourceName: null);
    }
  }
}
