/*
 * Holds an unresolved mesh, and on each GetMesh call turns it into a ResolvedMesh through
 * ToResolvedShallow with TransferableId; CacheId and Revision are plain settable values.
 */
using CyveZo.Common.Types;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class UnresolvedMeshState : IMeshState
    {
        public UnresolvedMesh Mesh { get; set; }

        public string TransferableId { get; set; }
        
        public string CacheId { get; set; }

        public long Revision { get; set; }

        public ResolvedMesh GetMesh()
        {
            return this.Mesh.ToResolvedShallow(TransferableId);
        }
    }
}
