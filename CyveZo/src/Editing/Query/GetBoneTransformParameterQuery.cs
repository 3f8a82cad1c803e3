/*
 * Reads one float bone transform parameter. The group id and bone transform path are stored at
 * construction, and Execute passes them to the Model lookup and returns the result as is.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.Query
{
    public sealed class GetBoneTransformParameterQuery : ISyncQuery<float>
    {
        private readonly string transferableGroupId;
        private readonly IBoneTransformPath parameterName;

        public GetBoneTransformParameterQuery(
            string transferableGroupId,
            IBoneTransformPath parameterName
        )
        {
            this.transferableGroupId = transferableGroupId;
            this.parameterName = parameterName;
        }

        public float Execute(Model model)
        {
            return model.GetBoneTransformParameter(transferableGroupId, parameterName);
        }
    }
}
