/*
 * Holds a snapshot of a layer group's child metadata. Two snapshots are equal only when they hold
 * the same number of children and each pair, taken in order, is equal.
 */
using System;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class LayerGroupMeta : IEquatable<LayerGroupMeta>
    {
        public LayerTreeMeta[] Children { get; }

        public LayerGroupMeta(LayerTreeMeta[] children)
        {
            Children = children;
        }

        public bool Equals(LayerGroupMeta other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Children are compared by position, so [A, B] and [B, A] differ even though they have
            // the same members.
            if (Children.Length != other.Children.Length)
            {
                return false;
            }

            for (var index = 0; index < Children.Length; index++)
            {
                // Each child's Equals compares its node id, parameters and its own group or raster
                // meta, so this comparison recurses through the whole subtree.
                if (!Children[index].Equals(other.Children[index]))
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var meta = obj as LayerGroupMeta;
            return meta != null && Equals(meta);
        }

        /// <summary>
        /// A constant hash agrees with Equals for every pair, but all instances fall into one
        /// bucket of a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
