/*
 * Describes an editable material by display name, resolved meshes and guide texture id, all set
 * once by the constructor; the meshes array is kept as the same reference that was passed in.
 */
using CyveZo.Common.Types;

namespace VRoidStudio
{
    internal class EditableStudioMaterialDescription : IEditableMaterialDescription
    {
        public string DisplayName { get; private set; }
        public ResolvedMesh[] Meshes { get; private set; }
        public string GuideTextureId { get; private set; }

        public EditableStudioMaterialDescription(string displayName , ResolvedMesh[] meshes, string guideTextureId)
        {
            DisplayName = displayName;
            Meshes = meshes;
            GuideTextureId = guideTextureId;
        }
    }
}
