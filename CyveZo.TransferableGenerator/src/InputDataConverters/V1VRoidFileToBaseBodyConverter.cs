/*
 * Extracts base body source data from a loaded model file. Bone transform parameters are collected
 * across every transferable in the model map, and blend shape transform values are read from the
 * transferable group's editable elements. Both go into plain string-to-float maps.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.TransferableGenerator.Definition;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.BaseBody;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  public static class V1VRoidFileToBaseBodyConverter {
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

      var parameters = new System.Collections.Generic.Dictionary<string, float>();
      // Every transferable adds its parameters to one shared map, so when two collections have the
      // same key, the one visited later wins.
      foreach (var transferable in modelMap.Values) {
        GetParameters(parameters, transferable.Collection);
      }

      var blendShapeTransforms = new System.Collections.Generic.Dictionary<string, float>();
      foreach (var editableElement in transferableGroup.EditableElements.Values) {
        if (editableElement.Type ==
            TransferableGroupEditableElementType.BlendShapeTransform) {
          var blendShapeTransformNumber = EditableElementUtil.GetBlendShapeTransform(
              transferableGroup,
              modelMap,
              editableElement.Key,
              0.0f);

          // Blend shape values are keyed by the raw edit key; the attachment converter maps these
          // keys to compat keys instead.
          blendShapeTransforms[editableElement.Key] = blendShapeTransformNumber;
        }
      }

      return new InputDataConverter.Result<ISourceData>(
          sourceData: new SourceData(
              parameters,
              blendShapeTransforms),
          givenTransferableResourceName: null);
    }

    /// <summary>
    /// Copies a collection's global bone transform parameters into the shared map, renaming two
    /// keys on the way.
    /// </summary>
    private static void GetParameters(
        System.Collections.Generic.Dictionary<string, float> parameters,
        SpecificCollection collection) {
      foreach (var boneTransformParameter in collection.Global
          .BoneTransformParameters) {
        var key = boneTransformParameter.Key;
        // For example, shoulderMale = 0.3 is stored as baseMale = 0.3, and shoulderFemale becomes
        // baseFemale; all other keys are copied unchanged.
        switch (key) {
          case "shoulderMale": {
            key = "baseMale";
            break;
          }
          case "shoulderFemale": {
            key = "baseFemale";
            break;
          }
        }

        parameters[key] = boneTransformParameter.Value;
      }
    }
  }
}
