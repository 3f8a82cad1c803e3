/*
 * Identifies a shared hair material by a single id, with no transferable id. Besides value
 * equality, it implements IHairMaterialPath and IMaterialPath. It can turn itself into a
 * HairMaterialReference by passing its id to HairMaterialReference.CreateSharedHairMaterial.
 * Equality, hashing and == all compare that one id with string ==.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a hair shared material object
    /// 
    /// Format: (shared-hair-material-id)
    /// </summary>
    public sealed class SharedHairMaterialPath : IEquatable<SharedHairMaterialPath>, IHairMaterialPath, IMaterialPath {
        /// <summary>Refers to shared hair material</summary>
        public string SharedHairMaterialId { get; }

        /// <summary>
        /// Only null and empty are rejected. Any other string, including whitespace, is accepted as
        /// an id.
        /// </summary>
        public SharedHairMaterialPath(string sharedHairMaterialId) {
            if (string.IsNullOrEmpty(sharedHairMaterialId)) {
                throw new ArgumentException("sharedHairMaterialId must not be null or empty");
            }
            this.SharedHairMaterialId = sharedHairMaterialId;
        }

        public bool Equals(SharedHairMaterialPath obj) {
            if (obj == null) {
                return false;
            }
            return this.SharedHairMaterialId == obj.SharedHairMaterialId;
        }

        /// <summary>
        /// The hash is just the id's hash, matching Equals, which compares only the id.
        /// </summary>
        public override int GetHashCode() {
            return this.SharedHairMaterialId.GetHashCode();
        }

        public override string ToString() {
            return string.Format("{0} (transferableId: {1})", GetType(), this.SharedHairMaterialId);
        }

        /// <summary>
        /// Each call passes the stored id to the factory. The path holds no reference object of its
        /// own.
        /// </summary>
        public HairMaterialReference GetHairMaterialReference() {
            return HairMaterialReference.CreateSharedHairMaterial(this.SharedHairMaterialId);
        }
        
        public override bool Equals(object obj) {
            if (!(obj is SharedHairMaterialPath)) {
                return false;
            }
            return this.Equals((SharedHairMaterialPath) obj);
        }

        /// <summary>
        /// Null operands are settled with ReferenceEquals, and two non-null paths compare by id.
        /// </summary>
        public static bool operator ==(SharedHairMaterialPath lhs, SharedHairMaterialPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SharedHairMaterialPath lhs, SharedHairMaterialPath rhs) {
            return !(lhs == rhs);
        }
    }
}
