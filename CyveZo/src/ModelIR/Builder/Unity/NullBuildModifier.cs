/*
 * A build modifier that changes nothing: it never asks for an update, lets every part exist, keeps
 * attachment delegates enabled, and returns each material array, active flag and layer exactly as
 * passed in.
 */
using UnityEngine;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class NullBuildModifier : IBuildModifier
    {
        public bool NeedsUpdate => false;
        
        public void NotifyUpdated()
        {
        }

        public bool ModifyExistence(object marker, bool isDummyPart)
        {
            return true;
        }

        public bool AttachmentDelegatesEnabled()
        {
            return true;
        }

        public Material[] ModifyMaterial(object marker, Material[] originalMaterials)
        {
            return originalMaterials;
        }

        public bool ModifyActiveSelf(object marker, bool originalActiveSelf)
        {
            return originalActiveSelf;
        }

        public int ModifyLayer(object marker, int originalLayer)
        {
            return originalLayer;
        }
    }
}
