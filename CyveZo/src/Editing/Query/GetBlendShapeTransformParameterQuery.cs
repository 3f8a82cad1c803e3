/*
 * Reads one float parameter of a blend shape transform for a transferable group. The query stores
 * the group id and the blend shape transform path when it is built. When it runs against a Model,
 * it passes both to the model's lookup and returns that value unchanged.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.Query
{
    public sealed class GetBlendShapeTransformParameterQuery : ISyncQuery<float>
    {
        private readonly string transferableGroupId;
        private readonly IBlendShapeTransformPath blendShapeTransformPath;

        public GetBlendShapeTransformParameterQuery(
            string transferableGroupId,
            IBlendShapeTransformPath blendShapeTransformPath
        )
        {
            this.transferableGroupId = transferableGroupId;
            this.blendShapeTransformPath = blendShapeTransformPath;
        }

        public float Execute(Model model)
        {
            return model.GetBlendShapeTransformParameter(
                transferableGroupId,
                blendShapeTransformPath
            );
        }
    }
}
