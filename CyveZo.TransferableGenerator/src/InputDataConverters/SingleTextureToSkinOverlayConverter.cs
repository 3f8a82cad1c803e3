/*
 * Converts a single texture into skin overlay source data. The bytes are always loaded as
 * grayscale and combined with the definition's skin color modifier initial values, with skin color
 * enabled. No overlay color or colorable texture is built, unlike in the overlay converter.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.SkinOverlay;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public class SingleTextureToSkinOverlayConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      var singleTextureInputData = (SingleTextureInputData)inputData;
      // A null argument and an argument of another type both throw ArgumentNullException.
      var convertArgs =
          inputDataConvertArgs as
              SkinOverlayInputDataConvertArgs ??
          throw new ArgumentNullException(nameof(inputDataConvertArgs));
      var colorModifierInitialValues = convertArgs.definition
          .skinColorModifierInitialValues;

      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              ImageLoadUtil.ImageBytesToSourceImage(
                  bundleContext,
                  singleTextureInputData.textureBytes,
                  grayscale: true,
                  uvConversionMaterialId: null),
              colorModifierInitialValues,
              skinColorDisabled: false),
          givenTransferableResourceName: null);
    }
  }
}
