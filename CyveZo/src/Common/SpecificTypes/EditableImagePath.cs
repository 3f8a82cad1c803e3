/*
 * Identifies an editable image by transferable id and image id, as an immutable value that layer
 * tree paths build on. Both ids must be non-empty, and equality, hashing and == all reduce to
 * comparing the two strings. EditableImageLayerTreePath compares these with ==, so this operator's
 * value comparison is what lets layer paths built from separately created image paths match.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to an editable image object in the given character transferable
    /// 
    /// Format: (transferable-id, image-id)
    /// </summary>
    public sealed class EditableImagePath : IEquatable<EditableImagePath> {
        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId { get; private set; }
        /// <summary>Refers to editable image of transferable</summary>
        public string ImageId { get; private set; }

        /// <summary>
        /// Validation happens before any assignment, so a failing call never leaves a half-filled
        /// object. Both properties are set only here, since their setters are private.
        /// </summary>
        public EditableImagePath(string transferableId, string imageId) {
            if (string.IsNullOrEmpty(transferableId)) {
                throw new ArgumentException("transferableId must not be null or empty");
            }
            if (string.IsNullOrEmpty(imageId)) {
                throw new ArgumentException("imageId must not be null or empty");
            }
            this.TransferableId = transferableId;
            this.ImageId = imageId;
        }

        public bool Equals(EditableImagePath obj) {
            if (obj == null) {
                return false;
            }
            return this.TransferableId == obj.TransferableId &&
                   this.ImageId == obj.ImageId;
        }

        public override int GetHashCode() {
            return this.TransferableId.GetHashCode() ^
                   this.ImageId.GetHashCode();
        }

        /// <summary>
        /// GetType() prints the full type name, so ("t1","img") renders as
        /// CyveZo.Common.SpecificTypes.EditableImagePath (transferableId: t1, imageId: img).
        /// </summary>
        public override string ToString() {
            return string.Format("{0} (transferableId: {1}, imageId: {2})", GetType(),
                this.TransferableId, this.ImageId);
        }

        public override bool Equals(object obj) {
            if (!(obj is EditableImagePath)) {
                return false;
            }
            return this.Equals((EditableImagePath) obj);
        }

        /// <summary>
        /// ReferenceEquals settles the null cases without re-entering this operator. Two non-null
        /// operands go to the typed Equals.
        /// </summary>
        public static bool operator ==(EditableImagePath lhs, EditableImagePath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(EditableImagePath lhs, EditableImagePath rhs) {
            return !(lhs == rhs);
        }
    }
}
