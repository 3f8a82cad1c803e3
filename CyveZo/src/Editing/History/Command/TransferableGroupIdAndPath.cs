/*
 * Pairs a transferable group id with a path as a value-equal key. Two instances are equal when the
 * id strings match and the paths are equal under the default comparer for P, and the hash is built
 * from the same two parts.
 */
using System;
using System.Collections.Generic;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.History.Command
{
    public sealed class TransferableGroupIdAndPath<P> : IEquatable<TransferableGroupIdAndPath<P>>
        where P : IPath
    {
        public string TransferableGroupId { get; }

        public P Path { get; }

        public TransferableGroupIdAndPath(string transferableGroupId, P path)
        {
            TransferableGroupId = transferableGroupId;
            Path = path;
        }

        public bool Equals(TransferableGroupIdAndPath<P> other)
        {
            // The == operator isn't overloaded here, so this is a plain reference null check.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return TransferableGroupId == other.TransferableGroupId &&
                   EqualityComparer<P>.Default.Equals(Path, other.Path);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is TransferableGroupIdAndPath<P> other && Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The id hash is multiplied by 397 and XORed with the path hash, and unchecked
                // lets the product wrap on overflow instead of throwing. The id must be non-null
                // because its GetHashCode is called directly, while a null Path hashes to 0
                // through the default comparer.
                return TransferableGroupId.GetHashCode() * 397 ^
                       EqualityComparer<P>.Default.GetHashCode(Path);
            }
        }
    }
}
