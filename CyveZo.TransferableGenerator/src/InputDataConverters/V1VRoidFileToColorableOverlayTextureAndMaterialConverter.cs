/*
 * Loads an older-version file's model map and transferable group, finds the colorable overlay
 * generator under the part group def, and reads material and colorable texture values from the
 * group through that generator's edit definitions. The two value sets become that generator's
 * source data, with no resource name given.
 */
using System;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.ColorableOverlayTextureAndMaterial;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  /// <summary>
  /// Reads material and colorable texture values from an older-version file into colorable overlay
  /// source data. The definition supplies edit keys and defaults.
  /// </summary>
  public static class V1VRoidFileToColorableOverlayTextureAndMaterialConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      // The model map is keyed by transferable id and is handed, together with the group, to both
      // value readers below.
      var (modelMap, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(
          bundleContext,
          inputData,
          transferableGroupDef.TransferableGroupType,
          restoreAssets: true);

      // The cast assumes a PartTransferableGroupDef. Any other def type throws
      // InvalidCastException.
      var colorableOverlayTextureAndMaterialSourceData = ((PartTransferableGroupDef)transferableGroupDef)
          .GetChildSpecificCollectionGenerator<SpecificCollectionGenerators.ColorableOverlayTextureAndMaterial>();

      // The definition's initial value goes in last as the fallback for keys the group does not
      // hold.
      var materialOverrideInitialValue =
          EditableElementUtil.GetMaterialOverrideValues(
              transferableGroup,
              modelMap,
              colorableOverlayTextureAndMaterialSourceData.definition.materialEditDef,
              colorableOverlayTextureAndMaterialSourceData.definition.materialOverrideInitialValue);

      var colorableTextureValues = EditableElementUtil.GetColorableTextureValues(
          transferableGroup,
          modelMap,
          colorableOverlayTextureAndMaterialSourceData.definition
              .colorableTextureEditDef,
          colorableOverlayTextureAndMaterialSourceData.definition
              .colorableTextureInitialValues);

      // Material values come before colorable texture values, in the same order as the two reads
      // above, and the resource name is left null.
      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              materialOverrideInitialValue,
              colorableTextureValues),
          givenTransferableResourceName: null);
    }
  }
}
