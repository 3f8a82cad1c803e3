/*
 * Stores skeletal poses as per-bone transforms and the differences between poses, and converts
 * both to and from protobuf messages. FromBoneTransformPoseData subtracts one pose from another
 * bone by bone. AccumulateMultiply folds weighted differences together, and ApplyDifferenceTo puts
 * a combined difference onto a pose to give a new pose. BoneTransformPoseSet bundles an initial
 * pose with differences named by string keys, and carries the schema version from its asset header
 * down to every nested transform.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;

namespace CyveZo.Common.AssetTypes
{
    public sealed class BoneTransformPose : IProtobufConvertibleObject<Protobuf.BoneTransformPose>
    {
        public Dictionary<ResolvedBoneId, Transform> BoneTransforms { get; set; }

        public BoneTransformPose()
        {
            BoneTransforms = new Dictionary<ResolvedBoneId, Transform>();
        }

        public Protobuf.BoneTransformPose ToProtobuf()
        {
            // In the message each bone is keyed by its id's Value; the collection initializer adds
            // every entry to the message's map field.
            return new Protobuf.BoneTransformPose
            {
                BoneTransforms =
                {
                    BoneTransforms.ToDictionary(pair => pair.Key.Value, pair => pair.Value.ToProtobuf())
                },
            };
        }

        /// <summary>
        /// Adds into the existing dictionary with Add, so a bone id already present throws
        /// ArgumentException instead of being overwritten.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.BoneTransformPose serialized)
        {
            foreach (var pair in serialized.BoneTransforms)
            {
                var transform = new Transform();
                transform.FromProtobuf(schemaVersion, pair.Value);
                BoneTransforms.Add(new ResolvedBoneId(pair.Key), transform);
            }
        }
    }

    public sealed class BoneTransformPoseDifference : IProtobufConvertibleObject<Protobuf.BoneTransformPoseDifference>
    {
        public Dictionary<ResolvedBoneId, TransformDifference> BoneTransformDifferences { get; private set; }

        public BoneTransformPoseDifference()
        {
            BoneTransformDifferences = new Dictionary<ResolvedBoneId, TransformDifference>();
        }

        /// <summary>
        /// Keeps the passed dictionary itself rather than a copy, so later changes through either
        /// reference show up in both.
        /// </summary>
        public BoneTransformPoseDifference(Dictionary<ResolvedBoneId, TransformDifference> boneTransformDifferences)
        {
            BoneTransformDifferences = boneTransformDifferences;
        }

        /**
         * Calculate the difference between two pose data.
         * Difference are calculated for joint transforms that are common in both pose data.
         */
        public static BoneTransformPoseDifference FromBoneTransformPoseData(BoneTransformPose fromPose,
            BoneTransformPose toPose)
        {
            var fromBoneIdSet = fromPose.BoneTransforms.Select(pair => pair.Key);
            var toBoneIdSet = toPose.BoneTransforms.Select(pair => pair.Key);

            // For example, with fromPose bones {A, B} and toPose bones {B, C} the result holds a
            // difference for B alone; A and C are dropped.
            var commonBoneIdSet =
                fromBoneIdSet.Intersect(toBoneIdSet); // Missing bone transformations are ignored.
            var boneTransformDifferences = new Dictionary<ResolvedBoneId, TransformDifference>();

            foreach (var boneId in commonBoneIdSet)
            {
                var fromTransform = fromPose.BoneTransforms[boneId];
                var toTransform = toPose.BoneTransforms[boneId];
                var difference = TransformUtil.Difference(fromTransform, toTransform);
                boneTransformDifferences.Add(boneId, difference);
            }

            return new BoneTransformPoseDifference(boneTransformDifferences);
        }

        /**
         * <summary>Accumulate pose difference data with a weight value</summary>
         * <param name="other">Another pose difference data instance which to be accumulated</param>
         * <param name="k">Weight value to be applied to the other pose difference data</param>
         */
        public void AccumulateMultiply(BoneTransformPoseDifference other, float k)
        {
            // Walks the keys of other and changes only this instance's dictionary; other is only
            // read.
            foreach (var key in other.BoneTransformDifferences.Keys)
            {
                var otherDifference = other.BoneTransformDifferences[key];
                // A bone with no difference here yet takes otherDifference passed through
                // MultiplyDifference with k, and a bone already present is combined through
                // MultiplyAddDifference. Bones found only in this instance stay unchanged: with
                // this holding {A} and other holding {A, B}, A is combined, B is added and nothing
                // is removed.
                if (!BoneTransformDifferences.TryGetValue(key, out var difference))
                {
                    var newDifference = TransformUtil.MultiplyDifference(otherDifference, k);
                    BoneTransformDifferences.Add(key, newDifference);
                }
                else
                {
                    var newDifference = TransformUtil.MultiplyAddDifference(difference, otherDifference, k);
                    BoneTransformDifferences[key] = newDifference;
                }
            }
        }

        /**
         * <summary>Apply transform difference to another pose data</summary>
         */
        public BoneTransformPose ApplyDifferenceTo(BoneTransformPose transformPoseData)
        {
            // Builds a fresh dictionary, so the given pose is not modified and the result is a new
            // BoneTransformPose.
            var boneTransformData = new Dictionary<ResolvedBoneId, Transform>();

            foreach (var boneId in transformPoseData.BoneTransforms.Keys)
            {
                var transform = transformPoseData.BoneTransforms[boneId];
                // A bone without a difference keeps its transform unchanged, and differences for
                // bones the pose lacks are ignored, so the result has exactly the input pose's
                // bones.
                if (!BoneTransformDifferences.TryGetValue(boneId, out var difference))
                {
                    boneTransformData.Add(boneId, transform);
                    continue;
                }

                var newTransform = TransformUtil.ApplyDifference(transform, difference);

                boneTransformData.Add(boneId, newTransform);
            }

            return new BoneTransformPose {BoneTransforms = boneTransformData};
        }

        public Protobuf.BoneTransformPoseDifference ToProtobuf()
        {
            return new Protobuf.BoneTransformPoseDifference
            {
                BoneTransformDifferences =
                {
                    BoneTransformDifferences.ToDictionary(
                        pair => pair.Key.Value,
                        pair => pair.Value.ToProtobuf())
                }
            };
        }

        /// <summary>
        /// Like BoneTransformPose.FromProtobuf, this adds with Add, so a bone id already in the
        /// dictionary throws ArgumentException.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.BoneTransformPoseDifference serialized)
        {
            foreach (var pair in serialized.BoneTransformDifferences)
            {
                var difference = new TransformDifference();
                difference.FromProtobuf(schemaVersion, pair.Value);
                BoneTransformDifferences.Add(new ResolvedBoneId(pair.Key), difference);
            }
        }
    }

    public sealed class BoneTransformPoseSet : IProtobufConvertibleAsset<Protobuf.BoneTransformPoseSet>
    {
        public string ResourceName { get; set; }
        /// <summary>
        /// Left null by the constructor; ToProtobuf calls InitialPose.ToProtobuf, so it must be set
        /// before serializing.
        /// </summary>
        public BoneTransformPose InitialPose { get; set; }
        public Dictionary<string, BoneTransformPoseDifference> BoneTransformPoseDifferences { get; set; }

        public BoneTransformPoseSet()
        {
            BoneTransformPoseDifferences = new Dictionary<string, BoneTransformPoseDifference>();
        }

        /// <summary>
        /// Stamps the current schema version rather than any version read earlier, so a set that is
        /// loaded and saved again is written under the current schema.
        /// </summary>
        public Protobuf.BoneTransformPoseSet ToProtobuf(string id)
        {
            return new Protobuf.BoneTransformPoseSet
            {
                AssetHeader = new Protobuf.AssetHeader
                {
                    SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                    Id = id,
                    ResourceName = ResourceName
                },

                InitialPose = InitialPose.ToProtobuf(),
                BoneTransformPoseDifferences =
                {
                    BoneTransformPoseDifferences.ToDictionary(
                        pair => pair.Key,
                        pair => pair.Value.ToProtobuf())
                }
            };
        }

        public void FromProtobuf(Protobuf.BoneTransformPoseSet serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            var initialPose = new BoneTransformPose();
            initialPose.FromProtobuf(serialized.AssetHeader.SchemaVersion, serialized.InitialPose);
            InitialPose = initialPose;

            // InitialPose is replaced, but differences are added into the existing dictionary, so
            // a string key already present throws ArgumentException.
            foreach (var pair in serialized.BoneTransformPoseDifferences)
            {
                var difference = new BoneTransformPoseDifference();
                difference.FromProtobuf(serialized.AssetHeader.SchemaVersion, pair.Value);
                BoneTransformPoseDifferences.Add(pair.Key, difference);
            }
        }
    }
}
