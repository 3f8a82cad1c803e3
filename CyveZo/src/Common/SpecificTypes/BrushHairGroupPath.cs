/*
 * Identifies one hair group by the pair of a transferable id and a hair group id, as an immutable
 * value. Equality, hashing and == all compare those two strings. The constructor rejects null or
 * empty ids, so every instance holds two non-empty strings and GetHashCode can call GetHashCode on
 * both without a null check. The object Equals, the == operator and != all end in the typed
 * Equals, which compares the ids with ordinal string ==.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a hair group object in the given character transferable
    /// 
    /// Format: (transferable-id, hair-group-id)
    /// </summary>
    public sealed class BrushHairGroupPath : IEquatable<BrushHairGroupPath>, IHairGroupPath {
        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId { get; private set; }
        /// <summary>Refers to hair group of transferable</summary>
        public string HairGroupId { get; private set; }

        public BrushHairGroupPath(string transferableId, string hairGroupId) {
            if (string.IsNullOrEmpty(transferableId)) {
                throw new ArgumentException("transferableId must not be null or empty");
            }
            if (string.IsNullOrEmpty(hairGroupId)) {
                throw new ArgumentException("hairGroupId must not be null or empty");
            }
            this.TransferableId = transferableId;
            this.HairGroupId = hairGroupId;
        }
        
        /// <summary>
        /// The null test here goes through the overloaded operator. That operator settles null
        /// operands with ReferenceEquals before it ever calls Equals, so this does not recurse.
        /// </summary>
        public bool Equals(BrushHairGroupPath obj) {
            if (obj == null) {
                return false;
            }
            return this.TransferableId == obj.TransferableId &&
                   this.HairGroupId == obj.HairGroupId;
        }

        /// <summary>
        /// Equal ids give equal string hashes, so two equal paths always hash alike, as dictionary
        /// and set keys need.
        /// </summary>
        public override int GetHashCode() {
            return this.TransferableId.GetHashCode() ^
                   this.HairGroupId.GetHashCode();
        }

        public override string ToString() {
            return string.Format("{0} (transferableId: {1}, hairGroupId: {2})", GetType(),
                this.TransferableId, this.HairGroupId);
        }

        public override bool Equals(object obj) {
            if (!(obj is BrushHairGroupPath)) {
                return false;
            }
            return this.Equals((BrushHairGroupPath) obj);
        }

        public static bool operator ==(BrushHairGroupPath lhs, BrushHairGroupPath rhs) {
            // Both null compares equal, exactly one null compares unequal, and only two non-null
            // operands reach Equals. Using ReferenceEquals instead of == keeps these checks from
            // calling this operator again.
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(BrushHairGroupPath lhs, BrushHairGroupPath rhs) {
            return !(lhs == rhs);
        }
    }
}
