/*
 * Identifies a material within a transferable by a transferable id and a material id, as an
 * immutable value also exposed through IMaterialPath. Unlike most path classes here it is not
 * sealed. Its object Equals requires an exact runtime type match instead of an is test. Equality,
 * hashing and == otherwise follow the shared pattern of comparing the two ids with string ==.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a material object in the given character transferable
    /// 
    /// Format: (transferable-id, material-id)
    /// </summary>
    public class MaterialPath : IEquatable<MaterialPath>, IMaterialPath {
        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId { get; private set; }
        /// <summary>Refers to material of transferable</summary>
        public string MaterialId { get; private set; }

        public MaterialPath(string transferableId, string materialId) {
            if (string.IsNullOrEmpty(transferableId)) {
                throw new ArgumentException("transferableId must not be null or empty");
            }
            if (string.IsNullOrEmpty(materialId)) {
                throw new ArgumentException("materialId must not be null or empty");
            }
            this.TransferableId = transferableId;
            this.MaterialId = materialId;
        }

        public bool Equals(MaterialPath obj) {
            if (obj == null) {
                return false;
            }
            // The typed overload compares only the two ids and does not look at runtime type.
            return this.TransferableId == obj.TransferableId &&
                   this.MaterialId == obj.MaterialId;
        }

        public override int GetHashCode() {
            return this.TransferableId.GetHashCode() ^
                   this.MaterialId.GetHashCode();
        }

        public override string ToString() {
            return string.Format("{0} (transferableId: {1}, materialId: {2})", GetType(),
                this.TransferableId, this.MaterialId);
        }

        /// <summary>
        /// Comparing GetType() values makes this overload return false whenever the two runtime
        /// types differ, even with identical ids. The null check must come first because GetType
        /// cannot be called on null.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || obj.GetType() != this.GetType()) {
                return false;
            }
            return this.Equals((MaterialPath) obj);
        }

        public static bool operator ==(MaterialPath lhs, MaterialPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MaterialPath lhs, MaterialPath rhs) {
            return !(lhs == rhs);
        }
    }
}
