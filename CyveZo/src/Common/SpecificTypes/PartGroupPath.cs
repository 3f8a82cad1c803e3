/*
 * Identifies a part group by transferable id and part group id, as an immutable value that
 * PartPath nests. The properties are get-only with no setter at all, so they can be assigned only
 * in the constructor, which rejects null or empty ids. Equality, hashing and == compare the two
 * ids, and == handles null operands before it calls the typed Equals.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a part group object in the given character transferable
    /// 
    /// Format: (transferable-id, part-group-id)
    /// </summary>
    public sealed class PartGroupPath : IEquatable<PartGroupPath> {
        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId { get; }
        /// <summary>Refers to part group of transferable</summary>
        public string PartGroupId { get; }

        /// <summary>
        /// Throwing before any assignment means no instance with a null or empty id can exist.
        /// GetHashCode relies on this when it calls GetHashCode on both strings.
        /// </summary>
        public PartGroupPath(string transferableId, string partGroupId) {
            if (string.IsNullOrEmpty(transferableId)) {
                throw new ArgumentException("transferableId must not be null or empty");
            }
            if (string.IsNullOrEmpty(partGroupId)) {
                throw new ArgumentException("partGroupId must not be null or empty");
            }
            this.TransferableId = transferableId;
            this.PartGroupId = partGroupId;
        }

        public bool Equals(PartGroupPath obj) {
            if (obj == null) {
                return false;
            }
            return this.TransferableId == obj.TransferableId &&
                   this.PartGroupId == obj.PartGroupId;
        }

        public override int GetHashCode() {
            return this.TransferableId.GetHashCode() ^
                   this.PartGroupId.GetHashCode();
        }

        public override string ToString() {
            return string.Format("{0} (transferableId: {1}, partGroupId: {2})", GetType(),
                this.TransferableId, this.PartGroupId);
        }

        public override bool Equals(object obj) {
            // Besides other types, the is test rejects null, so a null argument returns false
            // without a cast.
            if (!(obj is PartGroupPath)) {
                return false;
            }
            return this.Equals((PartGroupPath) obj);
        }

        public static bool operator ==(PartGroupPath lhs, PartGroupPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Negates ==, so != inherits its null handling: null != null is false, and a path != null
        /// is true.
        /// </summary>
        public static bool operator !=(PartGroupPath lhs, PartGroupPath rhs) {
            return !(lhs == rhs);
        }
    }
}
