/*
 * Immutable entry for a float parameter on a shared hair material, with the range an editor may
 * use; it is listed among colors through IColor.
 */
using SharedHairMaterialPath = CyveZo.Common.SpecificTypes.SharedHairMaterialPath;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class MaterialFloat : IColor
    {
        public readonly SharedHairMaterialPath materialPath;
        public readonly string parameterKey;
        public readonly string translationKey;
        /// <summary>
        /// The hair material query creates this with minValue 0 and maxValue 1 for the normal map
        /// weight.
        /// </summary>
        public readonly float minValue;
        public readonly float maxValue;

        public MaterialFloat(SharedHairMaterialPath materialPath, string parameterKey, string translationKey, float minValue, float maxValue)
        {
            this.materialPath = materialPath;
            this.parameterKey = parameterKey;
            this.translationKey = translationKey;
            this.minValue = minValue;
            this.maxValue = maxValue;
        }
    }
}
