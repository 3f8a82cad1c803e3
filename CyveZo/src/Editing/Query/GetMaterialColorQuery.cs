/*
 * Returns the effective value of one color parameter on a shared hair material's body material.
 * The asset's default is used when the override status is UseDefault; otherwise the result is the
 * color the override points to.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetMaterialColorQuery : ISyncQuery<UnityEngine.Color>
    {
        private readonly SharedHairMaterialPath materialPath;
        private readonly string parameterKey;

        public GetMaterialColorQuery(SharedHairMaterialPath materialPath, string parameterKey)
        {
            this.materialPath = materialPath;
            this.parameterKey = parameterKey;
        }

        public UnityEngine.Color Execute(Model model)
        {
            string bodyMaterialId =
                model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;

            IReadOnlyDictionary<string, Material> materials = model.BaseCollection.Common.Materials;
            IReadOnlyDictionary<string, CyveZo.Common.SpecificTypes.Color> colors = model.BaseCollection.Common.Colors;

            // Read once and reused, because both the override and the asset default come from this
            // material.
            Material bodyMaterial = materials[bodyMaterialId];
            ParameterOverride parameterOverride = bodyMaterial.ColorOverrideParameters[parameterKey];

            switch (parameterOverride.Status)
            {
                case NonRemovableOverrideStatus.UseDefault:
                {
                    // The same parameter key is looked up again in the asset's ColorParameters to
                    // get the default.
                    return bodyMaterial.Asset.ColorParameters[parameterKey].DefaultValue;
                }
                case NonRemovableOverrideStatus.Override:
                {
                    // Only the override value id is used here; the disable flag is left to
                    // GetMaterialColorDisabledQuery.
                    return colors[parameterOverride.OverrideWithDisableFlag.OverrideValueId].Value;
                }
            }

            // Any other status value throws.
            throw new System.InvalidOperationException();
        }
    }
}
