/*
 * Holds two name-to-float tables, general parameters and blend shape parameters, as generator
 * input, copying each into a new Dictionary so later edits to the caller's dictionaries don't
 * reach it.
 */
using System.Collections.Generic;
using System.Linq;


namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class FixedParameterInputData : IInputData
    {
        public readonly Dictionary<string, float> parameters;
        public readonly Dictionary<string, float> blendShapeParameters;
        
        public string GivenTransferableGroupResourceName => null;
        public string GivenTransferableGroupId => null;

        public FixedParameterInputData(
            IReadOnlyDictionary<string, float> parameters,
            IReadOnlyDictionary<string, float> blendShapeParameters
            )
        {
            // ToDictionary throws if the source is null; the fields are readonly references only,
            // so the contents of the copied dictionaries can still be changed by anyone holding
            // this object.
            this.parameters = parameters.ToDictionary(
                pair => pair.Key,
                pair => pair.Value
            );
            
            this.blendShapeParameters = blendShapeParameters.ToDictionary(
                pair => pair.Key,
                pair => pair.Value
            );
        }


        public void Dispose()
        {
        }
    }
}
