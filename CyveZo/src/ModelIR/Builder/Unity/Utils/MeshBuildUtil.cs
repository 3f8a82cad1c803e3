/*
 * Builds Unity meshes from mesh state, one cache entry per cache id holding an array of meshes
 * used as a ring. A mesh is rewritten when the skeleton topology changed or the state's revision
 * is newer; otherwise the current mesh is returned as is. Each call marks the id as accessed so
 * cleanup keeps it.
 */
using Debug = UnityEngine.Debug;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.ModelIR.Builder.Unity.Utils
{
    public static class MeshBuildUtil
    {
        public static Mesh Build(BuildCache buildCache, AccessedCacheList accessedCacheList, Context.State.IMeshState meshState, bool skeletonTopologyUpdated, out bool updated)
        {
            updated = false;

            if (!buildCache.MeshBuildCaches.TryGetValue(meshState.CacheId, out var meshBuildCache))
            {
                meshBuildCache = new MeshBuildCache();
                buildCache.MeshBuildCaches.Add(meshState.CacheId, meshBuildCache);
                var mesh = new Mesh();
                // Marks the mesh for frequent updates since it is refilled in place.
                mesh.MarkDynamic();

                meshBuildCache.Revision = 0;
                meshBuildCache.CurrentMeshIndex = 0;
                // With one mesh the ring index stays 0: (0 + 1) % 1 is 0, so every update rewrites
                // the same mesh.
                meshBuildCache.CachedMeshes = new[] { mesh };
                updated = true;
            }

            accessedCacheList.MeshBuildCaches.Add(meshState.CacheId);

            // A topology change forces a rebuild even at an unchanged revision.
            if (skeletonTopologyUpdated || meshBuildCache.Revision < meshState.Revision)
            {
                updated = true;

                var previousMeshIndex = meshBuildCache.CurrentMeshIndex;
                var nextMeshIndex = (previousMeshIndex + 1) % meshBuildCache.CachedMeshes.Length;
                var mesh = meshBuildCache.CachedMeshes[nextMeshIndex];
                try
                {
                    var resolvedMesh = meshState.GetMesh();
                    // Clears all data before channels are set; vertices go first because the other
                    // per-vertex arrays must match their count.
                    mesh.Clear(true);
                    mesh.ClearBlendShapes();
                    mesh.vertices = resolvedMesh.Vertices;
                    mesh.normals = resolvedMesh.Normals;
                    mesh.tangents = resolvedMesh.Tangents;
                    // Channels the resolved mesh does not supply are set to null so no old data
                    // remains.
                    mesh.colors = null;
                    mesh.uv = resolvedMesh.UV;
                    mesh.uv2 = null;
                    mesh.uv3 = null;
                    mesh.uv4 = null;
                    mesh.uv5 = null;
                    mesh.uv6 = null;
                    mesh.uv7 = null;
                    mesh.uv8 = null;
                    mesh.boneWeights = resolvedMesh.BoneWeights;

                    BuildBlendShapes(mesh, resolvedMesh.BlendShapes);

                    MeshSubmeshConversionUtil.SetSubmeshesToUnity(mesh, resolvedMesh.Submeshes);

                    mesh.bindposes = resolvedMesh.Bindposes;
                    mesh.bounds = resolvedMesh.Bounds;

                    // false keeps the CPU copy readable, so the mesh can be cleared and refilled
                    // later.
                    mesh.UploadMeshData(false);


                    // Revision and index are committed only after a full rebuild; on failure they
                    // stay and the next call tries again.
                    meshBuildCache.Revision = meshState.Revision;
                    meshBuildCache.CurrentMeshIndex = nextMeshIndex;

                    return mesh;
                }
                catch (System.Exception ex)
                {
                    Debug.LogException(ex);

                    // Falls back to the mesh that was current before this attempt.
                    return meshBuildCache.CachedMeshes[previousMeshIndex];
                }
            }

            return meshBuildCache.CachedMeshes[meshBuildCache.CurrentMeshIndex];
        }

        private static void BuildBlendShapes(Mesh mesh, BlendShape[] resolvedBlendShapes)
        {
            foreach (var resolvedBlendShape in resolvedBlendShapes)
            {
                // The physical key becomes the Unity shape name, which the builder's
                // ApplyBlendShape matches weights against.
                var frameName = resolvedBlendShape.PhysicalKey;
                foreach (var frame in resolvedBlendShape.Frames)
                {
                    var weight = frame.Weight;
                    var vertices = frame.DeltaVertices;
                    // Only position deltas are given; normal and tangent deltas are null. Unity
                    // requires frame weights within one shape to increase, so Frames must come in
                    // that order.
                    mesh.AddBlendShapeFrame(
                        frameName,
                        weight,
                        vertices,
                        null,
                        null);
                }
            }
        }
    }
}
