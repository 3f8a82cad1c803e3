/*
 * Holds a mesh's unresolved body, which either is passed in directly or is loaded from asset
 * storage by asset id. The body-backed constructor starts Restored with a null asset id. The
 * asset-backed one starts Freed with a null body, so RestoreResourcesSync must run before MeshBody
 * is read. Freeing drops the body only for asset-backed meshes, and each restore sets
 * NeedsUpdateDependents and raises Revision.
 */
using CyveZo.Common; 
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
    public sealed class ConcreteMesh : IMesh<UnresolvedMesh>
    {
        public MeshId MeshId => this.ConcreteMeshId;

        public UnresolvedMesh MeshBody { get; private set; }

        public RestorationState RestorationState { get; private set; }

        public ConcreteMeshId ConcreteMeshId { get; private set; }
        public string MeshAssetId { get; private set; }

        /// <summary>
        /// A new 32-hex-digit GUID per instance, so two meshes made from the same asset still get
        /// distinct cache ids.
        /// </summary>
        public string CacheId { get; private set; }

        /// <summary>
        /// Starts at 1 and grows by one per restore, e.g. 3 after two restores; nothing in this
        /// class lowers it.
        /// </summary>
        public long Revision { get; private set; }
        public bool NeedsUpdateDependents { get; private set; }

        public ConcreteMesh(ConcreteMeshId id, UnresolvedMesh meshBody)
        {
            this.ConcreteMeshId = id;
            this.MeshAssetId = null;
            this.MeshBody = meshBody;
            this.RestorationState = RestorationState.Restored;

            this.CacheId = System.Guid.NewGuid().ToString("N");

            this.Revision = 1;
        }

        public ConcreteMesh(ConcreteMeshId id, string meshAssetId)
        {
            this.ConcreteMeshId = id;
            this.MeshAssetId = meshAssetId;
            this.MeshBody = null;
            this.RestorationState = RestorationState.Freed;

            this.CacheId = System.Guid.NewGuid().ToString("N");

            this.Revision = 1;
        }

        /// <summary>
        /// Marks the mesh Freed in both cases but drops the body only for asset-backed meshes,
        /// whose body RestoreResourcesSync can reload.
        /// </summary>
        public void FreeResources(RestorationInfo info)
        {
            this.RestorationState = RestorationState.Freed;
            if (this.MeshAssetId != null)
            {
                this.MeshBody = null;
            }
        }

        /// <summary>
        /// Runs the synchronous restore at once, so the body is loaded before this returns.
        /// </summary>
        public void RestoreResourcesAsync(RestorationInfo info)
        {
            this.RestoreResourcesSync(info);
        }

        public void RestoreResourcesSync(RestorationInfo info)
        {
            // A mesh built from a body has a null MeshAssetId and keeps its body across a free,
            // so it is not loaded from storage.
            if (this.MeshAssetId != null)
            {
                this.MeshBody = info.AssetStorage.GetAsset<MeshAsset, CyveZo.Protobuf.Mesh>(this.MeshAssetId).Mesh;
            }
            this.RestorationState = RestorationState.Restored;

            this.NeedsUpdateDependents = true;
            this.Revision += 1;
        }

        public void ClearNeedsUpdateDependents()
        {
            this.NeedsUpdateDependents = false;
        }

        public void Cleanup(RestorationInfo info)
        {

        }

        public void Dispose()
        {
        }
    }
}
