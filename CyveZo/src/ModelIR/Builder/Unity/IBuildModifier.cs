using UnityEngine;

namespace CyveZo.ModelIR.Builder.Unity
{
    /// <summary>
    /// Lets the caller change how parts are built (hidden parts, override materials, layers) by
    /// the marker each part carries.
    /// </summary>
    public interface IBuildModifier
    {
        bool NeedsUpdate { get; }
        void NotifyUpdated();
        bool ModifyExistence(object marker, bool isDummyPart);
        bool AttachmentDelegatesEnabled();
        Material[] ModifyMaterial(object marker, Material[] originalMaterials);
        bool ModifyActiveSelf(object marker, bool originalActiveSelf);
        int ModifyLayer(object marker, int originalLayer);
    }
}
