/*
 * Adds a typed deep clone: a new instance is filled by the base class's CopySpecificDeep.
 */
namespace CyveZo.Common.SpecificTypes
{
    public sealed class MaterialOverride : NonRemovableOverride
    {
        public MaterialOverride CloneSpecificDeep()
        {
            var newBlendShapeOverride = new MaterialOverride();
            this.CopySpecificDeep(newBlendShapeOverride);
            return newBlendShapeOverride;
        }
    }
}
