/*
 * Builds or refreshes the game object for one model part under a target transform, reusing a cache
 * entry keyed by the part's CacheId. The first call creates the object, plus a skinned mesh
 * renderer unless the part is a dummy. Every call records the cache as accessed and rebuilds mesh
 * and materials through MeshBuildUtil and MaterialBuildUtil. The build modifier may adjust
 * materials, active state and layer. Bones, mesh, materials and attachment delegates are reapplied
 * only when the skeleton topology changed, the part's revision advanced, or the modifier reports
 * NeedsUpdate.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.ScriptableObjects;
using CyveZo.ModelIR.Attachment;
using CyveZo.ModelIR.Context.State;

namespace CyveZo.ModelIR.Builder.Unity.Utils
{
    public static class PartBuildUtil
    {
        private static readonly List<IAttachmentDelegate> s_emptyAttachmentDelegate = new List<IAttachmentDelegate>();

        public static GameObject Build(BuildCache buildCache, AccessedCacheList accessedCacheList, ShaderLibrary shaderLibrary, Transform targetTransform, IPartState partState, SkeletonStructure skeletonStructure, bool skeletonTopologyUpdated, IBuildModifier buildModifier)
        {
            var isDummyPart = partState.GetIsDummyPart();

            PartBuildCache partBuildCache;

            if (!buildCache.PartBuildCaches.TryGetValue(partState.CacheId, out partBuildCache))
            {
                partBuildCache = new PartBuildCache();

                // The entry is registered as soon as it is made, so a later call with the same
                // CacheId reuses this object instead of creating another.
                buildCache.PartBuildCaches.Add(partState.CacheId, partBuildCache);

                var partGameObject = new GameObject(partState.GetObjectNameOverride() ?? partState.GetId());
                partGameObject.transform.parent = targetTransform;
                partGameObject.layer = targetTransform.gameObject.layer;

                SkinnedMeshRenderer skinnedMeshRenderer = null;

                if (!isDummyPart)
                {
                    skinnedMeshRenderer = partGameObject.AddComponent<SkinnedMeshRenderer>();
                    // Keeps the renderer updating when off screen and lets each vertex be skinned
                    // by up to four bones.
                    skinnedMeshRenderer.updateWhenOffscreen = true;
                    skinnedMeshRenderer.quality = SkinQuality.Bone4;
                }

                // Revision starts at 0. A state with a higher revision therefore forces the full
                // update below on the first build. A state at revision 0 gets it only through a
                // topology change or the modifier.
                partBuildCache.Revision = 0L;
                partBuildCache.CachedGameObject = partGameObject;
                partBuildCache.CachedSkinnedMeshRenderer = skinnedMeshRenderer;
            }

            // Recorded on every call, whether the cache entry was just created or reused.
            accessedCacheList.PartBuildCaches.Add(partState.CacheId);
            
            var meshUpdated = false;
            var materialsUpdated = false;
            Mesh mesh = null;
            Material[] materials = null;

            if (!isDummyPart)
            {
                // Mesh and materials are rebuilt on every call for non-dummy parts. The updated
                // flags then decide what gets reassigned to the renderer.
                mesh = BuildMesh(buildCache, accessedCacheList, partState.GetMeshState(), skeletonTopologyUpdated, out meshUpdated);
                materials = BuildMaterials(buildCache, accessedCacheList, shaderLibrary, partState.GetMaterialStates(), out materialsUpdated);
                materials = buildModifier.ModifyMaterial(partState.Marker, materials);
            }

            if (buildModifier.NeedsUpdate == true)
            {
                // The modifier's answers are applied only when it reports NeedsUpdate. The layer
                // it adjusts always starts from the target transform's layer, not the part's
                // current layer.
                partBuildCache.CachedGameObject.SetActive(buildModifier.ModifyActiveSelf(partState.Marker, partBuildCache.CachedGameObject.activeSelf));
                partBuildCache.CachedGameObject.layer = buildModifier.ModifyLayer(partState.Marker, targetTransform.gameObject.layer);
            }

            // Example: a cached Revision of 3 and a state Revision of 5 enter this block and leave
            // the cache at 5. A repeat call at 5 skips the block unless the topology changed or
            // the modifier forces an update.
            if (skeletonTopologyUpdated || partBuildCache.Revision < partState.Revision || buildModifier.NeedsUpdate)
            {
                if (!isDummyPart)
                {
                    var skinnedMeshRenderer = partBuildCache.CachedSkinnedMeshRenderer;

                    if (meshUpdated || skeletonTopologyUpdated || buildModifier.NeedsUpdate)
                    {
                        // The bone array is looked up from the mesh's BoneNames, so it is
                        // reassigned together with the mesh to keep the two matched.
                        skinnedMeshRenderer.bones = skeletonStructure.GetBoneTransforms(partState.GetMeshState().GetMesh().BoneNames);
                        skinnedMeshRenderer.sharedMesh = mesh;
                    }

                    // Inside this block, materials are reassigned even when no material reported
                    // an update.
                    skinnedMeshRenderer.materials = materials;
                }

                // The Select is an identity projection. ToList copies the delegates into a new
                // list owned by this cache entry.
                partBuildCache.AttachmentDelegates = partState.GetAttachmentDelegates().Select(attachmentDelegateRef => attachmentDelegateRef).ToList();
                // The disabled flag is stored as the inverse of the modifier's enabled answer.
                partBuildCache.AttachmentDelegateIsDisabled = buildModifier.AttachmentDelegatesEnabled() == false;

                partBuildCache.Revision = partState.Revision;
            }

            return partBuildCache.CachedGameObject;
        }

        static Mesh BuildMesh(BuildCache buildCache, AccessedCacheList accessedCacheList, IMeshState meshState, bool skeletonTopologyUpdated, out bool updated)
        {
            return MeshBuildUtil.Build(buildCache, accessedCacheList, meshState, skeletonTopologyUpdated, out updated);
        }

        static Material[] BuildMaterials(BuildCache buildCache, AccessedCacheList accessedCacheList, ShaderLibrary shaderLibrary, IEnumerable<IMaterialState> materialStates, out bool updated)
        {
            var updatedLocal = false;

            // Select is lazy, so ToArray is what builds the materials and fills updatedLocal. The
            // flag ends true if any single material changed.
            var result = materialStates.Select(materialState =>
                {
                    bool materialUpdated;
                    var material = BuildOneMaterial(buildCache, accessedCacheList, shaderLibrary, materialState, out materialUpdated);

                    updatedLocal |= materialUpdated;

                    return material;
                })
                .ToArray();

            updated = updatedLocal;

            return result;
        }

        static Material BuildOneMaterial(BuildCache buildCache, AccessedCacheList accessedCacheList, ShaderLibrary shaderLibrary, IMaterialState materialState, out bool updated)
        {
            return MaterialBuildUtil.Build(buildCache, accessedCacheList, shaderLibrary, materialState, out updated);
        }
    }
}
