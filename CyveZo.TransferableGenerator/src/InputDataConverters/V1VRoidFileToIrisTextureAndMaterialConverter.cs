/*
 * Reads iris texture and material values from a loaded model file into iris source data. It loads
 * the model map and the transferable group for the definition's group type, then takes the
 * IrisTextureAndMaterial generator from the part definition. Each of that generator's edit defs is
 * passed with its initial values to EditableElementUtil.
 */
using System;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.IrisTextureAndMaterial;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class V1VRoidFileToIrisTextureAndMaterialConverter {
    public static InputDataConverter.Result<ISourceData> Convert(
        BundleContext bundleContext,
        IInputData inputData,
        IInputDataConvertArgs inputDataConvertArgs,
        ITransferableGroupDef transferableGroupDef) {
      var (modelMap, transferableGroup) = V1VRoidFileUtil.GetModelAndTransferableGroup(
          bundleContext,
          inputData,
          transferableGroupDef.TransferableGroupType,
          restoreAssets: true);

      // The definition must be a PartTransferableGroupDef, or the cast throws; its child
      // generator's definition supplies both edit defs.
      var irisTextureAndMaterialSourceData = ((PartTransferableGroupDef)transferableGroupDef)
          .GetChildSpecificCollectionGenerator<SpecificCollectionGenerators.IrisTextureAndMaterial>();

      var materialOverrideInitialValue =
          EditableElementUtil.GetMaterialOverrideValues(
              transferableGroup,
              modelMap,
              irisTextureAndMaterialSourceData.definition.materialEditDef,
              irisTextureAndMaterialSourceData.definition.materialOverrideInitialValue);

      // Iris texture values are read using the colorable texture initial values from the same
      // definition.
      var irisTextureValues = EditableElementUtil.GetIrisTextureValues(
          transferableGroup,
          modelMap,
          irisTextureAndMaterialSourceData.definition.irisTextureEditDef,
          irisTextureAndMaterialSourceData.definition
              .colorableTextureInitialValues);

      // The material values come before the iris texture values in the constructor, in the same
      // order they were read.
      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              materialOverrideInitialValue,
              irisTextureValues),
          givenTransferableResourceName: null);
    }
  }
}
