/*
 * Identifies a hair strand by wrapping a BrushHairGroupletPath with a strand id, giving a
 * four-part key of transferable, hair group, grouplet and strand ids. Every ancestor id, and the
 * group path itself, is fetched down the chain from strand to grouplet to group rather than
 * stored. The class also implements IHairStrandPath, which exposes the same group path typed as
 * IHairGroupPath. Equality, hashing and == follow the pattern of the grouplet and group paths,
 * with each level delegating to the level below.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a hair strand object in the given character transferable
    /// 
    /// Format: (transferable-id, hair-group-id, hair-grouplet-id, hair-strand-id)
    /// </summary>
    public sealed class BrushHairStrandPath : IEquatable<BrushHairStrandPath>, IHairStrandPath {
        /// <summary>Refers to hair grouplet path of strand</summary>
        public BrushHairGroupletPath HairGroupletPath { get; private set; }
        /// <summary>Refers to hair strand of hair group</summary>
        public string HairStrandId { get; private set; }

        /// <summary>
        /// Reached in two hops: this strand's grouplet path, then that grouplet's group path.
        /// </summary>
        public BrushHairGroupPath HairGroupPath {
            get { return this.HairGroupletPath.HairGroupPath; }
        }

        /// <summary>
        /// Explicit interface member. Callers holding an IHairStrandPath get the BrushHairGroupPath
        /// typed as IHairGroupPath, while callers holding this class see the concrete type through
        /// the public property.
        /// </summary>
        IHairGroupPath IHairStrandPath.HairGroupPath {
            get { return this.HairGroupPath; }
        }

        /// <summary>Refers to transferable object of parent character</summary>
        public string TransferableId {
            get { return HairGroupletPath.TransferableId; }
        }

        public string HairGroupId {
            get { return this.HairGroupletPath.HairGroupId; }
        }

        public string HairGroupletId {
            get { return this.HairGroupletPath.HairGroupletId; }
        }

        /// <summary>
        /// Rejecting a null grouplet path here means every forwarding property below can
        /// dereference it without a check.
        /// </summary>
        public BrushHairStrandPath(BrushHairGroupletPath hairGroupletPath, string hairStrandId) {
            if (hairGroupletPath == null) {
                throw new ArgumentNullException("hairGroupletPath");
            }
            if (string.IsNullOrEmpty(hairStrandId)) {
                throw new ArgumentException("hairStrandId must not be null or empty");
            }
            this.HairGroupletPath = hairGroupletPath;
            this.HairStrandId = hairStrandId;
        }

        public bool Equals(BrushHairStrandPath obj) {
            if (obj == null) {
                return false;
            }
            // The grouplet comparison recurses through the grouplet's Equals into the group path's
            // Equals, so two strands match only when all four ids match.
            return this.HairGroupletPath == obj.HairGroupletPath &&
                   this.HairStrandId == obj.HairStrandId;
        }

        public override int GetHashCode() {
            return this.HairGroupletPath.GetHashCode() ^
                   this.HairStrandId.GetHashCode();
        }

        public override string ToString() {
            return string.Format("{0} (hairGroupletPath: {1}, hairStrandId: {2})", GetType(),
                this.HairGroupletPath, this.HairStrandId);
        }

        public override bool Equals(object obj) {
            if (!(obj is BrushHairStrandPath)) {
                return false;
            }
            return this.Equals((BrushHairStrandPath) obj);
        }

        public static bool operator ==(BrushHairStrandPath lhs, BrushHairStrandPath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(BrushHairStrandPath lhs, BrushHairStrandPath rhs) {
            return !(lhs == rhs);
        }
    }
}
