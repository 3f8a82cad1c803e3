/*
 * Mutable pair of a mesh override entry and its integer priority.
 */
using CyveZo.Common.AssetTypes;

namespace CyveZo.Editing
{
    public sealed class MeshOverrideEntryWithPriority
    {
        public MeshOverrideEntry entry;
        public int priority;
    }
}
