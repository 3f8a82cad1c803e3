/*
 * Pairs a VRoid material with the name shown for it in editing, both fixed by the constructor.
 */
using CyveZo.Common.Types;
using VRoidStudio.Application;

namespace VRoidStudio
{
    internal class EditableVRoidMaterialDescription : IEditableMaterialDescription
    {
        public string DisplayName { get; private set; }
        public VRoidMaterial VRoidMaterial { get; private set; }
        /// <summary>
        /// Read through VRoidMaterial on each access, so it follows that material's Id and throws
        /// if VRoidMaterial is null.
        /// </summary>
        public string CanvasId => VRoidMaterial.Id;

        public EditableVRoidMaterialDescription(VRoidMaterial vroidMaterial, string displayName)
        {
            DisplayName = displayName;
            VRoidMaterial = vroidMaterial;
        }
    }
}
