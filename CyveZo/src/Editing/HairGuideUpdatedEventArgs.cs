/*
 * Carries an update event naming a hair group whose guide changed, with an optional generated mesh
 * that stays null when the caller leaves it out.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing
{
    public sealed class HairGuideUpdatedEventArgs : ITransferableContentUpdatedEventArgs
    {
        public readonly IHairGroupPath hairGroupPath;
        public readonly UnresolvedMesh generatedMesh;

        public HairGuideUpdatedEventArgs(
            IHairGroupPath hairGroupPath,
            UnresolvedMesh generatedMesh = null
        )
        {
            this.hairGroupPath = hairGroupPath;
            this.generatedMesh = generatedMesh;
        }
    }
}
