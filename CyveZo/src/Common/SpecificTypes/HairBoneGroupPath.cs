/*
 * Identifies a bone group by transferable id and bone group id as an immutable value. The
 * constructor rejects null or empty ids, so equality and hashing never meet a null string. All
 * four comparison entry points end in the typed Equals, which compares both ids with string ==:
 * object Equals, typed Equals, == and !=.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a spring bone group object in the given character transferable
    /// 
    /// Format: (transferable-id, bone-group-id)
    /// </summary>
    public sealed class HairBoneGroupPath : IEquatable<HairBoneGroupPath> {
        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId { get; private set; }
        /// <summary>Refers to bone group of transferable</summary>
        public string BoneGroupId { get; private set; }

        /// <summary>
        /// Checks transferableId first, so a call with both ids empty reports only the transferable
        /// id.
        /// </summary>
        public HairBoneGroupPath(string transferableId, string boneGroupId) {
            if (string.IsNullOrEmpty(transferableId)) {
                throw new ArgumentException("transferableId must not be null or empty");
            }
            if (string.IsNullOrEmpty(boneGroupId)) {
                throw new ArgumentException("boneGroupId must not be null or empty");
            }
            this.TransferableId = transferableId;
            this.BoneGroupId = boneGroupId;
        }
        
        public bool Equals(HairBoneGroupPath obj) {
            if (obj == null) {
                return false;
            }
            return this.TransferableId == obj.TransferableId &&
                   this.BoneGroupId == obj.BoneGroupId;
        }

        public override int GetHashCode() {
            // XOR of the two string hashes. Equal paths have equal ids, and so equal hashes.
            return this.TransferableId.GetHashCode() ^
                   this.BoneGroupId.GetHashCode();
        }

        public override string ToString() {
            return string.Format("{0} (transferableId: {1}, boneGroupId: {2})", GetType(),
                this.TransferableId, this.BoneGroupId);
        }

        public override bool Equals(object obj) {
            // The is test also rejects null, since null is never an instance of a type. It also
            // rejects other path types that hold the same ids.
            if (!(obj is HairBoneGroupPath)) {
                return false;
            }
            return this.Equals((HairBoneGroupPath) obj);
        }

        public static bool operator ==(HairBoneGroupPath lhs, HairBoneGroupPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(HairBoneGroupPath lhs, HairBoneGroupPath rhs) {
            return !(lhs == rhs);
        }
    }
}
