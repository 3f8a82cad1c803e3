/*
 * Tells whether one color parameter of a shared hair material's body material is switched off. It
 * follows the hair material to its body material and reads that parameter's override. Only an
 * override that carries a disable-flag id can report true, by reading the bool that id names.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetMaterialColorDisabledQuery : ISyncQuery<bool>
    {
        private readonly SharedHairMaterialPath materialPath;
        private readonly string parameterKey;

        public GetMaterialColorDisabledQuery(SharedHairMaterialPath materialPath, string parameterKey)
        {
            this.materialPath = materialPath;
            this.parameterKey = parameterKey;
        }

        public bool Execute(Model model)
        {
            string bodyMaterialId =
                model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;

            IReadOnlyDictionary<string, Material> materials = model.BaseCollection.Common.Materials;
            IReadOnlyDictionary<string, CyveZo.Common.SpecificTypes.Bool> bools = model.BaseCollection.Common.Bools;

            ParameterOverride parameterOverride = materials[bodyMaterialId].ColorOverrideParameters[parameterKey];

            switch (parameterOverride.Status)
            {
                // Using the default means no disable flag applies, so the color reads as enabled.
                case NonRemovableOverrideStatus.UseDefault:
                {
                    return false;
                }
                case NonRemovableOverrideStatus.Override:
                {
                    // An override without a disable id cannot be disabled, so it reads as enabled.
                    if (parameterOverride.OverrideWithDisableFlag.DisableValueId is null) return false;

                    return bools[parameterOverride.OverrideWithDisableFlag.DisableValueId].Value;
                }
            }

            // Reached only for a status other than UseDefault or Override.
            throw new System.InvalidOperationException();
        }
    }
}
