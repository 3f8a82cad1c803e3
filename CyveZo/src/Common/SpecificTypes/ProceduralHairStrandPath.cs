/*
 * Identifies a hair strand under a ProceduralHairGroupPath, giving a three-part key of
 * transferable, hair group and strand ids. Unlike BrushHairStrandPath, it has no grouplet level.
 * The transferable and group ids are read from the nested group path. It implements
 * IHairStrandPath, whose HairGroupPath member returns the same nested path typed as
 * IHairGroupPath. Equality, hashing and == compare the nested path by value and the strand id as a
 * string.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a hair strand object in the given character transferable
    /// 
    /// Format: (transferable-id, hair-group-id, hair-strand-id)
    /// </summary>
    public sealed class ProceduralHairStrandPath : IEquatable<ProceduralHairStrandPath>, IHairStrandPath {
        /// <summary>Refers to hair group path of strand</summary>
        public ProceduralHairGroupPath HairGroupPath { get; private set; }

        /// <summary>
        /// Explicit implementation, so interface callers get IHairGroupPath while the public
        /// property keeps the concrete ProceduralHairGroupPath type.
        /// </summary>
        IHairGroupPath IHairStrandPath.HairGroupPath {
            get { return this.HairGroupPath; }
        }

        /// <summary>Refers to hair strand of hair group</summary>
        public string HairStrandId { get; private set; }

        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId {
            get { return HairGroupPath.TransferableId; }
        }

        public string HairGroupId {
            get { return this.HairGroupPath.HairGroupId; }
        }

        /// <summary>
        /// TransferableId, HairGroupId and GetHashCode all dereference the group path, so a null
        /// group path is rejected up front.
        /// </summary>
        public ProceduralHairStrandPath(ProceduralHairGroupPath hairGroupPath, string hairStrandId) {
            if (hairGroupPath == null) {
                throw new ArgumentNullException("hairGroupPath");
            }
            if (string.IsNullOrEmpty(hairStrandId)) {
                throw new ArgumentException("hairStrandId must not be null or empty");
            }
            this.HairGroupPath = hairGroupPath;
            this.HairStrandId = hairStrandId;
        }

        public bool Equals(ProceduralHairStrandPath obj) {
            if (obj == null) {
                return false;
            }
            // Example: strands ("t1","h1","s1") built over two separately created group paths are
            // equal, since the group paths compare by value.
            return this.HairGroupPath == obj.HairGroupPath &&
                   this.HairStrandId == obj.HairStrandId;
        }

        public override int GetHashCode() {
            return this.HairGroupPath.GetHashCode() ^
                   this.HairStrandId.GetHashCode();
        }

        public override string ToString() {
            // The group path appears as its own ToString output, nested inside this one.
            return string.Format("{0} (hairGroupPath: {1}, hairStrandId: {2})", GetType(),
                this.HairGroupPath, this.HairStrandId);
        }

        public override bool Equals(object obj) {
            if (!(obj is ProceduralHairStrandPath)) {
                return false;
            }
            return this.Equals((ProceduralHairStrandPath) obj);
        }

        public static bool operator ==(ProceduralHairStrandPath lhs, ProceduralHairStrandPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ProceduralHairStrandPath lhs, ProceduralHairStrandPath rhs) {
            return !(lhs == rhs);
        }
    }
}
