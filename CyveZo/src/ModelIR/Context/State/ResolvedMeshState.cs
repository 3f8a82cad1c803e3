/*
 * A mesh state holding an already resolved mesh, which GetMesh returns as it is, plus a cache id
 * and a revision.
 */
using CyveZo.Common.Types;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class ResolvedMeshState : IMeshState
    {
        public ResolvedMesh Mesh { get; set; }

        public string CacheId { get; set; }

        public long Revision { get; set; }

        public ResolvedMesh GetMesh()
        {
            return this.Mesh;
        }
    }
}
