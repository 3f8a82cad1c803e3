/*
 * A bone tree with an optional parent bone name. It can be deep-cloned, turned into an
 * additional-bone copy, converted to a ResolvedSkeleton when it has no parent name, compared for
 * value equality, and serialized to and from a Protobuf.Skeleton. The parent name travels as its
 * plain string in the message, so only its Value is written. Equality checks the parent name, then
 * the root, then every bone by position in AllBones.
 */
using System;
using System.Linq;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// アバターのスケルトン情報（親ボーン名ありの場合）
    /// </summary>
    public sealed class UnresolvedSkeleton : Skeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId>, IEquatable<UnresolvedSkeleton>, IProtobufConvertibleObject<Protobuf.Skeleton>
    {
        /// <summary>親ボーン名</summary>
        public UnresolvedBoneId ParentBoneName { get; set; }

        /// <summary>
        /// The root tree is cloned through RootBone.CloneDeep, while the parent name is assigned as
        /// is.
        /// </summary>
        public override UnresolvedSkeleton CloneDeep()
        {
            return new UnresolvedSkeleton
            {
                ParentBoneName = ParentBoneName,
                RootBone = RootBone.CloneDeep()
            };
        }

        /// <summary>
        /// Keeps the parent name unchanged and applies MakeAdditional only to the bone tree.
        /// </summary>
        public UnresolvedSkeleton MakeAdditional()
        {
            return new UnresolvedSkeleton
            { 
                ParentBoneName = ParentBoneName,
                RootBone = RootBone.MakeAdditional()
            };
        }

        /// <summary>
        /// Throws when ParentBoneName is set, so only a skeleton without a parent bone name
        /// gets converted; the result has no parent name.
        /// </summary>
        public ResolvedSkeleton ToResolvedNonAdditional()
        {
            if (ParentBoneName != null)
            {
                throw new InvalidOperationException("UnresolvedSkeleton with ParentBoneName cannot be converted to ResolvedSkeleton");
            }
            return new ResolvedSkeleton
            {
                RootBone = RootBone.ToResolvedNonAdditional()
            };
        }

        /// <summary>
        /// Returns false when only one side has a null ParentBoneName; two skeletons without one
        /// are compared by their bone trees.
        /// </summary>
        public bool Equals(UnresolvedSkeleton other)
        {
            if (other == null)
            {
                return false;
            }
            // This handles the one-sided null case. After it, either both names are null or both
            // are set, so the next two checks can dereference other.ParentBoneName.
            if ((ParentBoneName == null) != (other.ParentBoneName == null))
            {
                return false;
            }
            if (ParentBoneName != null && ParentBoneName.Value != other.ParentBoneName.Value)
            {
                return false;
            }
            if (ParentBoneName != null && ParentBoneName.IsAdditional != other.ParentBoneName.IsAdditional)
            {
                return false;
            }
            // The root is compared by id, transform parts and child count before the full walk,
            // and any mismatch ends the comparison early.
            if (RootBone.Id != other.RootBone.Id)
            {
                return false;
            }
            if (RootBone.Transform.Position != other.RootBone.Transform.Position)
            {
                return false;
            }
            if (RootBone.Transform.Rotation != other.RootBone.Transform.Rotation)
            {
                return false;
            }
            if (RootBone.Transform.Scale != other.RootBone.Transform.Scale)
            {
                return false;
            }
            if (RootBone.Children.Count != other.RootBone.Children.Count)
            {
                return false;
            }
            // Bones are matched by position, so two trees holding the same bones in a different
            // AllBones order compare unequal. Count and ElementAt enumerate AllBones again on each
            // call.
            if (AllBones.Count() != other.AllBones.Count())
            {
                return false;
            }
            for (int index = 0; index < AllBones.Count(); ++index)
            {
                UnresolvedBone lhs = AllBones.ElementAt(index);
                UnresolvedBone rhs = other.AllBones.ElementAt(index);
                if (lhs.Id != rhs.Id)
                {
                    return false;
                }
                if (lhs.Transform.Position != rhs.Transform.Position)
                {
                    return false;
                }
                if (lhs.Transform.Rotation != rhs.Transform.Rotation)
                {
                    return false;
                }
                if (lhs.Transform.Scale != rhs.Transform.Scale)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            // Null or any other type returns false, so the cast below never yields null.
            if (!(obj is UnresolvedSkeleton))
            {
                return false;
            }

            return Equals(obj as UnresolvedSkeleton);
        }

        public override int GetHashCode()
        {
            // Every instance hashes to the same value. This stays consistent with Equals, since
            // equal skeletons must have equal hashes.
            return 0;
        }

        public Protobuf.Skeleton ToProtobuf()
        {
            return new Protobuf.Skeleton
            {
                ParentBoneName = ParentBoneName?.Value,
                RootBone = RootBone.ToProtobuf(),
            };
        }
        
        public void FromProtobuf(int schemaVersion, Protobuf.Skeleton serialized)
        {
            // A null string maps back to no parent name. A new root bone is created and filled
            // from the message, replacing the previous tree.
            ParentBoneName = serialized.ParentBoneName == null ? null : new UnresolvedBoneId(serialized.ParentBoneName);
            RootBone = new UnresolvedBone();
            RootBone.FromProtobuf(schemaVersion, serialized.RootBone);
        }
    }
}
