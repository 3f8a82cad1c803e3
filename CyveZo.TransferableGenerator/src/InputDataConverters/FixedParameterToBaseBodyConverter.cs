/*
 * Wraps the parameters held by fixed parameter input data into base body source data with an empty
 * blend shape table. The context, args and group definition are not read.
 */
using System;
using CyveZo.Common.Json;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.BaseBody;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    /// <summary>
    /// Turns a fixed parameter set into base body source data without reading any file.
    /// </summary>
    public static class FixedParameterToBaseBodyConverter
    {
        public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs,
            ITransferableGroupDef transferableGroupDef)
        {
            // A direct cast, so input data of any other type throws InvalidCastException.
            var inputData_ = (FixedParameterInputData)inputData;

            // A new empty dictionary is made on each call, so no two results share one.
            var sourceData = new SourceData(
                parameters: inputData_.parameters,
                blendShapeParameters: new System.Collections.Generic.Dictionary<string, float>()
            );

            return new InputDataConverter.Result<ISourceData>(
                sourceData: sourceData, givenTransferableResourceName: null
            );
        }
    }
}
