/*
 * Groups one accessed-key tracker for each cached asset kind, ten in all, so they can be passed
 * around and reset together. Each tracker is created with the collection. The getters hand out
 * that same instance, so marks made through a getter land in the trackers that Clear later
 * empties. No member of this class reassigns the fields. Most trackers pair string default keys
 * with AssociatedId<string> specific keys. Additional skeletons use plain strings, and images use
 * AssociatedTypedId keyed by ImageType.
 */
using CyveZo.Common.SpecificTypes;
namespace CyveZo.Editing {
    public sealed class AccessedCacheListCollection {
        public AccessedPartCacheList AccessedPartCacheList => accessedPartCacheList;
        public AccessedMaterialCacheList AccessedMaterialCacheList => accessedMaterialCacheList;
        public AccessedTextureCacheList AccessedTextureCacheList => accessedTextureCacheList;
        public AccessedSkeletonCacheList AccessedSkeletonCacheList => accessedSkeletonCacheList;
        public AccessedImageCacheList AccessedImageCacheList => accessedImageCacheList;
        public AccessedHairCacheList AccessedHairCacheList => accessedHairCacheList;
        public AccessedMeshCacheList AccessedMeshCacheList => accessedMeshCacheList;
        public AccessedAdditionalSkeletonCacheList AccessedAdditionalSkeletonCacheList => accessedAdditionalSkeletonCacheList;
        public AccessedBoneGroupCacheList AccessedBoneGroupCacheList => accessedBoneGroupCacheList;
        public AccessedGuideCacheList AccessedGuideCacheList => accessedGuideCacheList;

        private AccessedPartCacheList accessedPartCacheList = new AccessedPartCacheList();
        private AccessedMaterialCacheList accessedMaterialCacheList = new AccessedMaterialCacheList();
        private AccessedTextureCacheList accessedTextureCacheList = new AccessedTextureCacheList();
        private AccessedSkeletonCacheList accessedSkeletonCacheList = new AccessedSkeletonCacheList();
        private AccessedImageCacheList accessedImageCacheList = new AccessedImageCacheList();
        private AccessedHairCacheList accessedHairCacheList = new AccessedHairCacheList();
        private AccessedMeshCacheList accessedMeshCacheList = new AccessedMeshCacheList();
        private AccessedAdditionalSkeletonCacheList accessedAdditionalSkeletonCacheList = new AccessedAdditionalSkeletonCacheList();
        private AccessedBoneGroupCacheList accessedBoneGroupCacheList = new AccessedBoneGroupCacheList();
        private AccessedGuideCacheList accessedGuideCacheList = new AccessedGuideCacheList();

        /// <summary>
        /// Empties every tracker in turn. A tracker added to the fields above must also be cleared
        /// here, or its keys would carry over between rounds.
        /// </summary>
        public void Clear() {
            accessedPartCacheList.Clear();
            accessedMaterialCacheList.Clear();
            accessedTextureCacheList.Clear();
            accessedSkeletonCacheList.Clear();
            accessedImageCacheList.Clear();
            accessedHairCacheList.Clear();
            accessedMeshCacheList.Clear();
            accessedAdditionalSkeletonCacheList.Clear();
            accessedBoneGroupCacheList.Clear();
            accessedGuideCacheList.Clear();
        }
   }
}
