/*
 * Returns the origin transform of the guide of the hair group at the stored path. The path is
 * typed by interface, so any path the Model's GetHairGroup accepts can be used.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing.Query
{
    public sealed class GetGuideOriginTransformQuery : ISyncQuery<Transform>
    {
        private readonly IHairGroupPath _hairGroupPath;

        public GetGuideOriginTransformQuery(IHairGroupPath hairGroupPath)
        {
            _hairGroupPath = hairGroupPath;
        }

        public Transform Execute(Model model)
        {
            return model.GetHairGroup(_hairGroupPath).Guide.Origin;
        }
    }
}
