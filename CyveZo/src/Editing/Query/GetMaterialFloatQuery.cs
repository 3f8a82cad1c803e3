/*
 * Returns the effective value of one float parameter on a shared hair material's body material. It
 * follows the same status rule as the color query, but over float overrides, float asset
 * parameters and the common float table.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetMaterialFloatQuery : ISyncQuery<float>
    {
        private readonly SharedHairMaterialPath materialPath;
        private readonly string parameterKey;

        public GetMaterialFloatQuery(SharedHairMaterialPath materialPath, string parameterKey)
        {
            this.materialPath = materialPath;
            this.parameterKey = parameterKey;
        }

        public float Execute(Model model)
        {
            string bodyMaterialId =
                model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;

            IReadOnlyDictionary<string, Material> materials = model.BaseCollection.Common.Materials;
            IReadOnlyDictionary<string, Float> floats = model.BaseCollection.Common.Floats;

            Material bodyMaterial = materials[bodyMaterialId];
            ParameterOverride parameterOverride = bodyMaterial.FloatOverrideParameters[parameterKey];

            switch (parameterOverride.Status)
            {
                case NonRemovableOverrideStatus.UseDefault:
                {
                    // Under UseDefault, the same key is looked up again in the asset's
                    // FloatParameters to get the default.
                    return bodyMaterial.Asset.FloatParameters[parameterKey].DefaultValue;
                }

                case NonRemovableOverrideStatus.Override:
                {
                    // Under Override, the value id points into the common Floats table, and no
                    // disable flag is read.
                    return floats[parameterOverride.OverrideWithDisableFlag.OverrideValueId].Value;
                }
            }

            // Statuses other than these two throw.
            throw new System.InvalidOperationException();
        }
    }
}
