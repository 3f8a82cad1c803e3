/*
 * Query that asks the model for the blend shape transform parameter at one path inside a given
 * transferable group, and returns the float the model reports.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.Query
{
    public sealed class GetBlendShapeQuery : ISyncQuery<float>
    {
        private readonly string _transferableGroupId;
        private readonly IBlendShapeTransformPath _blendShapePath;

        public GetBlendShapeQuery(string transferableGroupId, IBlendShapeTransformPath blendShapePath)
        {
            _transferableGroupId = transferableGroupId;
            _blendShapePath = blendShapePath;
        }

        public float Execute(Model model)
        {
            return model.GetBlendShapeTransformParameter(_transferableGroupId, _blendShapePath);
        }
    }
}
