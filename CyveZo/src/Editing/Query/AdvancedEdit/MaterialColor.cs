/*
 * Immutable entry naming a color parameter on a shared hair material, the id of its disable value
 * and a label; it is listed among colors through IColor.
 */
using System;
using SharedHairMaterialPath = CyveZo.Common.SpecificTypes.SharedHairMaterialPath;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class MaterialColor : IColor
    {
        /// <summary>
        /// The material path plus parameterKey locate the color; the disable value id is taken from
        /// the body material's color parameter.
        /// </summary>
        public readonly SharedHairMaterialPath materialPath;
        public readonly String parameterKey;
        public readonly string disableValueId;
        public readonly string translationKey;

        public MaterialColor(
            SharedHairMaterialPath materialPath,
            String parameterKey,
            string disableValueId,
            string translationKey)
        {
            this.materialPath = materialPath;
            this.parameterKey = parameterKey;
            this.disableValueId = disableValueId;
            this.translationKey = translationKey;
        }
    }
}
