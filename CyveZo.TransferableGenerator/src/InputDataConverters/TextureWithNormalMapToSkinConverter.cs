/*
 * Builds skin source data from a base texture and its normal map. Both byte arrays are loaded as
 * color images by the same call. They are then passed along with the definition's material
 * override and skin color modifier initial values.
 */
using System;
using CyveZo.BaseModel.N00;
using CyveZo.Common.SpecificTypes;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Skin;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class TextureWithNormalMapToSkinConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      // This is a direct cast, so any other input type throws InvalidCastException.
      var textureWithNormalMapInputData = (TextureWithNormalMapInputData)inputData;
      var convertArgs = inputDataConvertArgs as
          SkinInputDataConvertArgs ??
          throw new ArgumentNullException(nameof(inputDataConvertArgs));

      var sourceImage = ImageLoadUtil.ImageBytesToSourceImage(
          bundleContext,
          textureWithNormalMapInputData.textureBytes,
          grayscale: false,
          uvConversionMaterialId: null);
      // The normal map is loaded with the same settings as the base texture, with no grayscale and
      // no UV conversion material.
      var normalMapSourceImage = ImageLoadUtil.ImageBytesToSourceImage(
          bundleContext,
          textureWithNormalMapInputData.normalMapTextureBytes,
          grayscale: false,
          uvConversionMaterialId: null);

      // The constructor takes the material values, then the base image, then the skin modifiers,
      // then the normal map image; the two images have the same type, so their order matters.
      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              convertArgs.definition.materialOverrideInitialValue,
              sourceImage,
              convertArgs.definition.skinColorModifierInitialValues,
              normalMapSourceImage),
          givenTransferableResourceName: null);
    }
  }
}
