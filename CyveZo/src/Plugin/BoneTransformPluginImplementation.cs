/*
 * Merges a base skeleton with additional skeletons that are each tagged with a transferable id. It
 * then applies pose-driven bone transforms from the float values of a parameter object set and
 * outputs the merged resolved skeleton and its bone transforms. Update returns true and changes
 * nothing when the base, the collection or the parameter set is missing. It returns false in async
 * mode when any needed skeleton is not yet loaded, and skips recomputing when the base, the
 * additional ids and their order, every additional skeleton and the object set are all unchanged
 * and no update is forced. The additional ids are recorded only after a full recompute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using CyveZo.Restorable;

namespace CyveZo.Plugin
{
    public sealed class BoneTransformPluginImplementation : IPluginImplementation
    {
        public static readonly PluginInputKey BaseSkeletonInputKey = new PluginInputKey("BaseSkeletonInput");

        public static readonly PluginInputKey AdditionalSkeletonsInputKey = new PluginInputKey("AdditionalSkeletonsInput");

        public static readonly PluginInputKey ParameterInputKey = new PluginInputKey("ParameterInput");

        public static readonly PluginResolvedSkeletonOutputKey SkeletonOutputKey = new PluginResolvedSkeletonOutputKey("SkeletonOutput");

        public static readonly PluginAnyOutputKey SkeletonTransformsOutputKey = new PluginAnyOutputKey("SkeletonTransformsOutput");

        /// <summary>
        /// The pose data that ApplyBoneTransform evaluates together with the object set's float
        /// parameters to move bones of the merged skeleton.
        /// </summary>
        public BoneTransformPoseSet BoneTransformPoseDataSet { get; set; }

        /// <summary>
        /// 表情用のボーンは、SkeletonOverlayPluginの時点で個別にResolveされる。
        /// しかし、Unresolvedな状態では、Unresolvedなボーンid AssociatedSkeletonがどのASkeletonOverlayからきたか 
        ///          というAssociatedTransferableIdの情報を持っていない。このStructは彼らに対する情報を付与する。
        ///          
        /// ※ 脱着用ボーンの方の情報が重要で、そもそもなぜ表情用ボーンも持っているかといえば
        ///    表情用ボーンがひとつのSkeletonから派生したものだった場合に、同じIdのBoneが生成されうるので、
        ///    それを回避するために必要だから。
        /// </summary>
        public struct AssociatedUnresolvedSkeletonId : IEquatable<AssociatedUnresolvedSkeletonId>
        {
            public string transferableId;
            public ConcreteUnresolvedSkeletonId unresolvedSkeletonId;

            public AssociatedUnresolvedSkeletonId(string transferableId, ConcreteUnresolvedSkeletonId unresolvedSkeletonId)
            {
                this.transferableId = transferableId;
                this.unresolvedSkeletonId = unresolvedSkeletonId;
            }

            public override bool Equals(object obj)
            {
                // Only a boxed value of this struct can be equal; any other object, or null, gives
                // false.
                return obj is AssociatedUnresolvedSkeletonId && Equals((AssociatedUnresolvedSkeletonId)obj);
            }

            public bool Equals(AssociatedUnresolvedSkeletonId other)
            {
                // Both the transferable id string and the skeleton id must match. This gives the
                // value equality that SequenceEqual relies on when it compares against the
                // previous update.
                return transferableId == other.transferableId && unresolvedSkeletonId == other.unresolvedSkeletonId;
            }

            public static bool operator ==(AssociatedUnresolvedSkeletonId lhs, AssociatedUnresolvedSkeletonId rhs)
      {
        return lhs.Equals(rhs);
      }

      public static bool operator !=(AssociatedUnresolvedSkeletonId lhs, AssociatedUnresolvedSkeletonId rhs)
      {
        return !(lhs == rhs);
      }

            public override int GetHashCode()
            {
                // XOR of both field hashes, so equal values hash equally. transferableId must be
                // non-null here, because GetHashCode is called on it.
                return transferableId.GetHashCode() ^ unresolvedSkeletonId.GetHashCode();
            }
        }

        /// <summary>
        /// Pairs a skeleton that has been loaded but not resolved with the transferable id it came
        /// from, so merging can tell bones from different sources apart.
        /// </summary>
        public struct AssociatedISkeleton
        {
            public string transferableId;
            public ISkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId> unresolvedSkeleton;

            public AssociatedISkeleton(string transferableId, ISkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId> unresolvedSkeleton)
            {
                this.transferableId = transferableId;
                this.unresolvedSkeleton = unresolvedSkeleton;
            }
        }

        private PluginInput baseSkeletonInput;

        private PluginInput additionalSkeletonsInput;

        private PluginInput parameterInput;

        private PluginResolvedSkeletonOutput skeletonOutput;

        private PluginAnyOutput skeletonTransformsOutput;

        /// <summary>
        /// The additional ids in input order from the last full recompute. It is null until then,
        /// which forces the first computation.
        /// </summary>
        private AssociatedUnresolvedSkeletonId[] prevAdditionalSkeletonIds;

        public void Initialize(PluginImplementationArgs args)
        {
            baseSkeletonInput = new PluginInput();
            args.Inputs.Add(BaseSkeletonInputKey, baseSkeletonInput);
            
            additionalSkeletonsInput = new PluginInput();
            args.Inputs.Add(AdditionalSkeletonsInputKey, additionalSkeletonsInput);
            
            parameterInput = new PluginInput();
            args.Inputs.Add(ParameterInputKey, parameterInput);
            
            skeletonOutput = new PluginResolvedSkeletonOutput();
            args.ResolvedSkeletonOutputs.Add(SkeletonOutputKey, skeletonOutput);

            skeletonTransformsOutput = new PluginAnyOutput();
            args.AnyOutputs.Add(SkeletonTransformsOutputKey, skeletonTransformsOutput);
        }

        public bool Update(PluginImplementationArgs args, bool sync)
        {
            var baseSkeletonId = baseSkeletonInput.Reference as SkeletonId;

            if (baseSkeletonId == null)
            {
                // do nothing
                return true;
            }

            // The additional skeletons arrive as a collection of untyped entries, which are
            // filtered by type below.
            var additionalSkeletonsReference = additionalSkeletonsInput.Reference as IPluginInputCollection;

            if (additionalSkeletonsReference == null)
            {
                // do nothing
                return true;
            }

            ISkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId> baseUnresolvedSkeleton;

            if (sync)
            {
                baseUnresolvedSkeleton = args.Project.GetUnresolvedSkeleton(baseSkeletonId).GetSync();
            }
            else
            {
                // In async mode the out value is null until the skeleton is restored.
                args.Project.GetUnresolvedSkeleton(baseSkeletonId).GetAsync(out baseUnresolvedSkeleton);

                if (baseUnresolvedSkeleton == null)
                {
                    return false;
                }
            }

            var additionalSkeletonInfos = new List<AssociatedISkeleton>();
            var associatedUnresolvedSkeletonIds = new List<AssociatedUnresolvedSkeletonId>();

            // additional skeleton inputを回す
            foreach (var untypedReference in additionalSkeletonsReference)
            {
                // Entries of any other type are skipped without a warning.
                if (untypedReference is AssociatedUnresolvedSkeletonId)
                {
                    AssociatedUnresolvedSkeletonId additionalSkeletonInfo = (AssociatedUnresolvedSkeletonId)untypedReference;

                    ISkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId> unresolvedSkeleton;

                    if (sync)
                    {
                        unresolvedSkeleton = args.Project.GetUnresolvedSkeleton(additionalSkeletonInfo.unresolvedSkeletonId).GetSync();
                    }
                    else
                    {
                        args.Project.GetUnresolvedSkeleton(additionalSkeletonInfo.unresolvedSkeletonId).GetAsync(out unresolvedSkeleton);

                        if (unresolvedSkeleton == null)
                        {
                            // One skeleton that is not yet loaded abandons the whole update; the
                            // partly filled lists are discarded and rebuilt on the next call.
                            return false;
                        }
                    }
                    
                    additionalSkeletonInfos.Add(new AssociatedISkeleton(
                        additionalSkeletonInfo.transferableId,
                        unresolvedSkeleton

                        // NOTE: なぜresolveせずUnresolvedの状態で渡しているのかというと、
                        //       同じ名前のボーンがあって、どのTransferableから来たと剥がれているのかがわからなくなると
                        //       同じボーンだと判断してしまって、詰まるのを防ぐため。
                    ));
                    associatedUnresolvedSkeletonIds.Add(additionalSkeletonInfo);
                }
            }

            // parameter inputを回す
            var objectSetId = parameterInput.Reference as ObjectSetId;

            // Checked only after every skeleton is loaded, so in sync mode skeletons may be loaded
            // even when this early return follows.
            if (objectSetId == null)
            {
                // do nothing
                return true;
            }

            var objectSet = args.Project.ObjectSetCollection.Get(objectSetId);

            // 更新の必要があるか確認する
            if (!baseUnresolvedSkeleton.NeedsUpdateDependents &&
                prevAdditionalSkeletonIds != null &&
                prevAdditionalSkeletonIds.SequenceEqual(associatedUnresolvedSkeletonIds))
            {
                // additional skeletons内に変更がないか探す
                if (!additionalSkeletonInfos.Any(additionalSkeleton => additionalSkeleton.unresolvedSkeleton.NeedsUpdateDependents))
                {
                    // オブジェクトセットのFloatを走査して、必要な変更があるか探す
                    if (!objectSet.NeedsUpdateDependents && !args.NeedsUpdate)
                    {
                        // 変更がなければ何もしないで終了
                        return true;
                    }
                }
            }

            // Merged from the unresolved bodies, keeping each skeleton's transferable id. The
            // additional skeletons keep the order in which the collection listed them.
            var mergedSkeleton = SkeletonMergingUtil.Render(
                baseUnresolvedSkeleton.SkeletonBody,
                additionalSkeletonInfos.Select(additionalSkeleton => new SkeletonMergingUtil.AssociatedUnresolvedSkeleton(
                    additionalSkeleton.transferableId,
                    additionalSkeleton.unresolvedSkeleton.SkeletonBody
                ))
            );

            // Keys are the Value of each float key; ToDictionary throws ArgumentException if two
            // keys share a Value.
            var parameters = objectSet.Floats.ToDictionary(pair => pair.Key.Value, pair => pair.Value);

            SkeletonMergingUtil.ApplyBoneTransform(
                mergedSkeleton,
                this.BoneTransformPoseDataSet,
                parameters
            );

            // Output
            skeletonOutput.OutputSkeleton = mergedSkeleton;
            // Both outputs are flagged so that dependents rebuild from the new skeleton.
            skeletonOutput.NeedsUpdateDependents = true;

            // The transforms are taken after ApplyBoneTransform, so they reflect the posed bones.
            skeletonTransformsOutput.OutputObject = SkinningUtil.GetSkeletonTransforms(mergedSkeleton);
            skeletonTransformsOutput.NeedsUpdateDependents = true;

            // Set prev
            prevAdditionalSkeletonIds = associatedUnresolvedSkeletonIds.ToArray();

            // Reached only after both outputs and the stored id array are refreshed, so dependents
            // never see the two out of step.
            args.NotifyUpdated();

            return true;
        }

        public void Dispose()
        {
        }
    }
}
