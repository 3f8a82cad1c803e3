/*
 * Identifies a hair grouplet by nesting a BrushHairGroupPath with a grouplet id, so the full key
 * is transferable id, hair group id and grouplet id. TransferableId and HairGroupId are read
 * through the nested path instead of being stored, so they cannot drift from it. Equality compares
 * the nested path with its own overloaded ==, which compares values rather than references, and
 * compares the grouplet id with string ==. The hash combines the nested path's hash with the
 * grouplet id's hash by XOR.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a hair grouplet object in the given character transferable
    /// 
    /// Format: (transferable-id, hair-group-id, hair-grouplet-id)
    /// </summary>
    public sealed class BrushHairGroupletPath : IEquatable<BrushHairGroupletPath> {
        /// <summary>Refers to hair group path of grouplet</summary>
        public BrushHairGroupPath HairGroupPath { get; private set; }
        /// <summary>Refers to hair grouplet of hair group</summary>
        public string HairGroupletId { get; private set; }

        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId {
            get { return this.HairGroupPath.TransferableId; }
        }

        public string HairGroupId {
            get { return this.HairGroupPath.HairGroupId; }
        }

        /// <summary>
        /// A null group path is rejected with ArgumentNullException, and a null or empty grouplet
        /// id raises ArgumentException. After this both parts are non-null, which the forwarding
        /// properties and GetHashCode rely on.
        /// </summary>
        public BrushHairGroupletPath(BrushHairGroupPath hairGroupPath, string hairGroupletId) {
            if (hairGroupPath == null) {
                throw new ArgumentNullException("hairGroupPath");
            }
            if (string.IsNullOrEmpty(hairGroupletId)) {
                throw new ArgumentException("hairGroupletId must not be null or empty");
            }
            this.HairGroupPath = hairGroupPath;
            this.HairGroupletId = hairGroupletId;
        }

        public bool Equals(BrushHairGroupletPath obj) {
            if (obj == null) {
                return false;
            }
            // Two grouplets built from separate but equal BrushHairGroupPath objects, say both
            // ("t1","g1"), compare equal here because BrushHairGroupPath's == compares ids.
            return this.HairGroupPath == obj.HairGroupPath &&
                   this.HairGroupletId == obj.HairGroupletId;
        }

        public override int GetHashCode() {
            return this.HairGroupPath.GetHashCode() ^
                   this.HairGroupletId.GetHashCode();
        }

        public override string ToString() {
            // The nested path is formatted through its own ToString, so the output nests. It gives
            // the grouplet type name, then the group path's type name with its two ids, then the
            // grouplet id.
            return string.Format("{0} (hairGroupPath: {1}, hairGroupletId: {2})", GetType(),
                this.HairGroupPath, this.HairGroupletId);
        }

        public override bool Equals(object obj) {
            if (!(obj is BrushHairGroupletPath)) {
                return false;
            }
            return this.Equals((BrushHairGroupletPath) obj);
        }

        public static bool operator ==(BrushHairGroupletPath lhs, BrushHairGroupletPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(BrushHairGroupletPath lhs, BrushHairGroupletPath rhs) {
            return !(lhs == rhs);
        }
    }
}
