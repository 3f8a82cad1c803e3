/*
 * Holds built meshes with a current index and a revision, and releases them through Destroy.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class MeshBuildCache
    {
        public int CurrentMeshIndex { get; set; }

        public Mesh[] CachedMeshes { get; set; }

        public long Revision { get; set; }
        
        public void Destroy()
        {
            // A null array is left as it is and null slots are skipped; the array is then replaced
            // by an empty one, so a second call destroys nothing.
            if (this.CachedMeshes != null)
            {
                foreach (var mesh in this.CachedMeshes)
                {
                    if (mesh != null)
                        Object.Destroy(mesh);
                }
                
                this.CachedMeshes = new Mesh[0];
            }
        }
    }
}
