/*
 * Converts one texture into overlay source data that holds only a colorable texture: the
 * definition's initial overlay color and disable flag around an image loaded from the bytes. Among
 * the single-texture converters, this is the only one that takes the grayscale setting from the
 * convert args instead of fixing it.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Overlay;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class SingleTextureToOverlayConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      // This is a direct cast, so any input of another type throws InvalidCastException.
      var singleTextureInputData = (SingleTextureInputData)inputData;
      // A null argument and an argument of another type both throw ArgumentNullException.
      var convertArgs =
          inputDataConvertArgs as OverlayInputDataConvertArgs ??
          throw new ArgumentNullException(nameof(inputDataConvertArgs));
      var colorableTextureInitialValues = convertArgs
          .definition.colorableTextureInitialValues;

      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              new ColorableTextureValues(
                  colorableTextureInitialValues.overlayColor,
                  ImageLoadUtil.ImageBytesToSourceImage(
                      bundleContext,
                      singleTextureInputData.textureBytes,
                      grayscale: convertArgs.grayscale,
                      uvConversionMaterialId: null),
                  colorableTextureInitialValues.disabled)),
          givenTransferableResourceName: null);
    }
  }
}
