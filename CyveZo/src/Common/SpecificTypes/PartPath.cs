/*
 * Identifies a part by nesting a PartGroupPath with a part id. It keeps no transferable id of its
 * own; that id is reached through PartGroupPath. Equality compares the nested group path with
 * PartGroupPath's value-based == and compares the part id with string ==. The hash XORs the two
 * hashes.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a part object in the given character transferable
    /// 
    /// Format: (transferable-id, part-group-id, part-id)
    /// </summary>
    public sealed class PartPath : IEquatable<PartPath> {
        /// <summary>Refers to part group path of part</summary>
        public PartGroupPath PartGroupPath { get; }
        /// <summary>Refers to part of part group</summary>
        public string PartId { get; }

        /// <summary>
        /// A null group path gets ArgumentNullException, and a null or empty part id gets
        /// ArgumentException. The nested path's own constructor has already checked its ids.
        /// </summary>
        public PartPath(PartGroupPath partGroupPath, string partId) {
            if (partGroupPath == null) {
                throw new ArgumentNullException("partGroupPath");
            }
            if (string.IsNullOrEmpty(partId)) {
                throw new ArgumentException("partId must not be null or empty");
            }
            this.PartGroupPath = partGroupPath;
            this.PartId = partId;
        }

        public bool Equals(PartPath obj) {
            if (obj == null) {
                return false;
            }
            // Example: parts ("t1","pg1","p1") built from two separate PartGroupPath objects are
            // equal, since the group paths compare by value.
            return this.PartGroupPath == obj.PartGroupPath &&
                   this.PartId == obj.PartId;
        }

        public override int GetHashCode() {
            return this.PartGroupPath.GetHashCode() ^
                   this.PartId.GetHashCode();
        }

        public override string ToString() {
            // The nested path renders through its own ToString, so its type name and both ids
            // appear inside this string.
            return string.Format("{0} (partGroupPath: {1}, partId: {2})", GetType(),
                this.PartGroupPath, this.PartId);
        }

        public override bool Equals(object obj) {
            if (!(obj is PartPath)) {
                return false;
            }
            return this.Equals((PartPath) obj);
        }

        public static bool operator ==(PartPath lhs, PartPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(PartPath lhs, PartPath rhs) {
            return !(lhs == rhs);
        }
    }
}
