/*
 * Identifies a hair group by transferable id and hair group id. It has the same fields and checks
 * as BrushHairGroupPath but is a separate type. Both implement IHairGroupPath, yet neither Equals
 * overload accepts the other type, so a procedural path and a brush path with identical ids are
 * never equal. Equality, hashing and == reduce to comparing the two ids.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a hair group object in the given character transferable
    /// 
    /// Format: (transferable-id, hair-group-id)
    /// </summary>
    public sealed class ProceduralHairGroupPath : IEquatable<ProceduralHairGroupPath>, IHairGroupPath {
        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId { get; private set; }
        /// <summary>Refers to hair group of transferable</summary>
        public string HairGroupId { get; private set; }

        /// <summary>
        /// Ids are checked in order, transferable id first, and both checks come before assignment,
        /// so a throw leaves nothing assigned.
        /// </summary>
        public ProceduralHairGroupPath(string transferableId, string hairGroupId) {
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
        /// obj == null uses this type's operator, which returns before calling Equals when either
        /// side is null, so this does not recurse.
        /// </summary>
        public bool Equals(ProceduralHairGroupPath obj) {
            if (obj == null) {
                return false;
            }
            return this.TransferableId == obj.TransferableId &&
                   this.HairGroupId == obj.HairGroupId;
        }

        public override int GetHashCode() {
            return this.TransferableId.GetHashCode() ^
                   this.HairGroupId.GetHashCode();
        }

        public override string ToString() {
            return string.Format("{0} (transferableId: {1}, hairGroupId: {2})", GetType(),
                this.TransferableId, this.HairGroupId);
        }

        public override bool Equals(object obj) {
            if (!(obj is ProceduralHairGroupPath)) {
                return false;
            }
            return this.Equals((ProceduralHairGroupPath) obj);
        }

        public static bool operator ==(ProceduralHairGroupPath lhs, ProceduralHairGroupPath rhs) {
            // ReferenceEquals is used here because == on these operands would call this operator
            // again.
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ProceduralHairGroupPath lhs, ProceduralHairGroupPath rhs) {
            return !(lhs == rhs);
        }
    }
}
