/*
 * Tree of bones with unresolved ids that can mark a whole subtree as additional, convert a subtree
 * to resolved bones either as ordinary or as additional under a transferable id, and round-trip
 * through protobuf. Each operation recurses over the children and builds a new child dictionary
 * keyed by the new ids, copying the transform by value.
 */
using System;
using System.Linq;
using CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
    public sealed class UnresolvedBone : Bone<UnresolvedBone, UnresolvedBoneId>, IProtobufConvertibleObject<CyveZo.Protobuf.Bone>
    {
        public UnresolvedBone MakeAdditional()
        {
            // Children are converted recursively, so an already-additional child anywhere in the
            // subtree also throws, partway through building the copy.
            if (Id.IsAdditional)
                throw new InvalidOperationException($"The bone {Id} is already marked as additional");
            return new UnresolvedBone()
            {
                Id = Id.MakeAdditional(),
                Transform = this.Transform,
                Children = Children.Values.Select(child => child.MakeAdditional()).ToDictionary(child => child.Id, child => child),
            };
        }

        public ResolvedBone ToResolvedNonAdditional()
        {
            if (Id.IsAdditional)
                throw new InvalidOperationException("IsAdditional");
            // Every bone in the subtree must be non-additional, since each child runs the same
            // check; ToDictionary throws ArgumentException if two children map to the same id.
            return new ResolvedBone()
            {
                Id = Id.ToResolvedNonAdditional(),
                Transform = this.Transform,
                Children = Children.Values.Select(child => child.ToResolvedNonAdditional()).ToDictionary(child => child.Id),
            };
        }

        public ResolvedBone ToResolvedAdditional(string transferableId)
        {
            if (!Id.IsAdditional)
                throw new InvalidOperationException("!IsAdditional");

            // Indexer assignment means two children resolving to the same id leave only the later
            // one instead of throwing; each child must itself be additional, since its own call
            // repeats the check.
            var children = new System.Collections.Generic.Dictionary<ResolvedBoneId, ResolvedBone>(Children.Count);
            foreach (var child in Children.Values)
            {
                var resolvedChild = child.ToResolvedAdditional(transferableId);
                children[resolvedChild.Id] = resolvedChild;
            }

            return new ResolvedBone()
            {
                Id = Id.ToResolvedAdditional(transferableId),
                Transform = this.Transform,
                Children = children,
            };
        }

        public CyveZo.Protobuf.Bone ToProtobuf()
        {
            var bone = new CyveZo.Protobuf.Bone()
            {
                Name = Id.Value,
                Transform = this.Transform.ToProtobuf(),
            };
            bone.Children.AddRange(Children.Values.Select(child => child.ToProtobuf()));

            return bone;
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Bone serialized)
        {
            Id = new UnresolvedBoneId(serialized.Name);
            // FromProtobuf mutates the struct it is called on, so the transform is filled in a
            // local and then assigned.
            var transform = default(CyveZo.Common.Types.Transform);
            transform.FromProtobuf(schemaVersion, serialized.Transform);
            this.Transform = transform;
            // Each child is read recursively with the same schemaVersion; two children with the
            // same name make ToDictionary throw.
            Children = serialized.Children.Select(child =>
            {
                var bone = new UnresolvedBone();
                bone.FromProtobuf(schemaVersion, child);
                return bone;
            }).ToDictionary(child => child.Id, child => child);
        }
    }
}
