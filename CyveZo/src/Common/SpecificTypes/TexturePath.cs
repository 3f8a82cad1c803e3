/*
 * Identifies a texture by transferable id and texture id as an immutable value. The private
 * setters are written only in the constructor, after both ids pass the non-empty check. Object
 * Equals, typed Equals, == and != all end in comparing the two ids with string ==. The hash XORs
 * their string hashes, so equal paths hash alike.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a texture object in the given character transferable
    /// 
    /// Format: (transferable-id, texture-id)
    /// </summary>
    public sealed class TexturePath : IEquatable<TexturePath> {
        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId { get; private set; }
        /// <summary>Refers to texture of transferable</summary>
        public string TextureId { get; private set; }

        /// <summary>
        /// Fails fast with ArgumentException for a null or empty id, checking the transferable id
        /// first.
        /// </summary>
        public TexturePath(string transferableId, string textureId) {
            if (string.IsNullOrEmpty(transferableId)) {
                throw new ArgumentException("transferableId must not be null or empty");
            }
            if (string.IsNullOrEmpty(textureId)) {
                throw new ArgumentException("textureId must not be null or empty");
            }
            this.TransferableId = transferableId;
            this.TextureId = textureId;
        }
        
        public bool Equals(TexturePath obj) {
            if (obj == null) {
                return false;
            }
            return this.TransferableId == obj.TransferableId &&
                   this.TextureId == obj.TextureId;
        }

        public override int GetHashCode() {
            return this.TransferableId.GetHashCode() ^
                   this.TextureId.GetHashCode();
        }

        public override string ToString() {
            // Example: ("t1","tex") renders as CyveZo.Common.SpecificTypes.TexturePath
            // (transferableId: t1, textureId: tex), since GetType() yields the full type name.
            return string.Format("{0} (transferableId: {1}, textureId: {2})", GetType(),
                this.TransferableId, this.TextureId);
        }

        public override bool Equals(object obj) {
            // Rejects null and any other type, including other path types that hold the same ids.
            if (!(obj is TexturePath)) {
                return false;
            }
            return this.Equals((TexturePath) obj);
        }

        /// <summary>
        /// Both null is equal and one null is unequal. Only non-null pairs reach the typed Equals.
        /// </summary>
        public static bool operator ==(TexturePath lhs, TexturePath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(TexturePath lhs, TexturePath rhs) {
            return !(lhs == rhs);
        }
    }
}
