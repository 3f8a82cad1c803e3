/*
 * Reads an older-version file's material and colorable texture values for the colorable texture
 * and material generator found under the part group def, and wraps them as that generator's source
 * data. The steps match the colorable overlay converter; only the generator type and its
 * SourceData differ.
 */
using System;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.ColorableTextureAndMaterial;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  /// <summary>
  /// Reads material and colorable texture values from an older-version file into source data. The
  /// definition supplies edit keys and defaults.
  /// </summary>
  public static class V1VRoidFileToColorableTextureAndMaterialConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      // restoreAssets is set to true here, while the glasses converter leaves it at the method's
      // default.
      var (modelMap, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(
          bundleContext,
          inputData,
          transferableGroupDef.TransferableGroupType,
          restoreAssets: true);

      // The cast assumes a PartTransferableGroupDef. Any other def type throws
      // InvalidCastException.
      var colorableTextureAndMaterialSourceData = ((PartTransferableGroupDef)transferableGroupDef)
          .GetChildSpecificCollectionGenerator<SpecificCollectionGenerators.ColorableTextureAndMaterial>();

      // The material edit def names the group keys to read, and the definition's material initial
      // value is the fallback when a key is absent.
      var materialOverrideInitialValue =
          EditableElementUtil.GetMaterialOverrideValues(
              transferableGroup,
              modelMap,
              colorableTextureAndMaterialSourceData.definition.materialEditDef,
              colorableTextureAndMaterialSourceData.definition.materialOverrideInitialValue);

      var colorableTextureValues = EditableElementUtil.GetColorableTextureValues(
          transferableGroup,
          modelMap,
          colorableTextureAndMaterialSourceData.definition.colorableTextureEditDef,
          colorableTextureAndMaterialSourceData.definition
              .colorableTextureInitialValues);

      // The resource name stays null, so the file itself supplies no name for the result.
      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              materialOverrideInitialValue,
              colorableTextureValues),
          givenTransferableResourceName: null);
    }
  }
}
