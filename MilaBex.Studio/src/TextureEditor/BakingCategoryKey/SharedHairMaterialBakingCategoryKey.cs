/*
 * Immutable baking-category key that identifies a category by one shared hair material path,
 * assigned once in the constructor.
 */
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.TextureEditor.BakingCategoryKey
{
    public sealed class SharedHairMaterialBakingCategoryKey : IBakingCategoryKey
    {
        public SharedHairMaterialPath SharedHairMaterialPath { get; }

        public SharedHairMaterialBakingCategoryKey(SharedHairMaterialPath sharedHairMaterialPath)
        {
            SharedHairMaterialPath = sharedHairMaterialPath;
        }
    }
}
