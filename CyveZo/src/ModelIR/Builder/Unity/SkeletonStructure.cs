/*
 * Records a skeleton's bones both as a list in insertion order and as a dictionary keyed by bone
 * id, and maps arrays of bone ids to arrays of Transforms.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Types;
using Transform = UnityEngine.Transform;

namespace CyveZo.ModelIR.Builder.Unity
{
    public sealed class SkeletonStructure
    {
        public IReadOnlyList<BoneInfo> BoneInfos
        {
            get { return this._boneInfos; }
        }
        
        public BoneInfo RootBoneInfo { get; set; }
        
        /// <summary>
        /// Always appends to the list but overwrites the index entry, so adding the same id twice
        /// leaves two list entries while lookups return the later one.
        /// </summary>
        public void AddBone(ResolvedBoneId name, Transform transform)
        {
            var boneInfo = new BoneInfo
            {
                Name = name,
                Transform = transform
            };
            this._boneInfos.Add(boneInfo);
            this._index[name] = boneInfo;
        }
        
        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        public BoneInfo GetBoneInfo(ResolvedBoneId name)
        {
            this._index.TryGetValue(name, out var value);
            return value;
        }

        /// <summary>
        /// The result matches boneNames by position, and an unknown id yields a null slot: ids [A,
        /// missing, B] give [tA, null, tB].
        /// </summary>
        public Transform[] GetBoneTransforms(ResolvedBoneId[] boneNames)
        {
            var transforms = new Transform[boneNames.Length];
            for (var i = 0; i < boneNames.Length; ++i)
            {
                transforms[i] = GetBoneInfo(boneNames[i])?.Transform;
            }

            return transforms;
        }

        private readonly List<BoneInfo> _boneInfos = new List<BoneInfo>();

        private readonly Dictionary<ResolvedBoneId, BoneInfo> _index = new Dictionary<ResolvedBoneId, BoneInfo>();

        public sealed class BoneInfo
        {
            public ResolvedBoneId Name;
            public UnityEngine.Transform Transform;
        }
    }
}
