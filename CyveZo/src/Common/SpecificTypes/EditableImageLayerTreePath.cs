/*
 * Abstract base for paths to a node in an editable image's layer tree, keyed by an
 * EditableImagePath plus a node id. Subclasses only pass both values to this constructor. This
 * class holds the validation, equality, hashing, ToString and operators for all of them. Equality
 * also requires the same runtime type, so subclasses that share a key stay distinct.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a layer tree node object in the given editable image
    /// 
    /// Format: (transferable-id, image-id, node-id)
    /// </summary>
    public abstract class EditableImageLayerTreePath : IEquatable<EditableImageLayerTreePath> {
        public EditableImagePath EditableImagePath { get; private set; }
        public string NodeId { get; private set; }

        /// <summary>
        /// A null image path raises ArgumentException here, not ArgumentNullException. A null or
        /// empty node id also raises ArgumentException.
        /// </summary>
        public EditableImageLayerTreePath(
            EditableImagePath editableImagePath,
            string nodeId
        ) {
            if (editableImagePath == null) {
                throw new ArgumentException("editableImagePath must not be null or empty");
            }
            if (string.IsNullOrEmpty(nodeId)) {
                throw new ArgumentException("nodeId must not be null or empty");
            }
            this.EditableImagePath = editableImagePath;
            this.NodeId = nodeId;
        }

        public bool Equals(EditableImageLayerTreePath obj) {
            if (obj == null) {
                return false;
            }
            // Example: an EditableImageLayerGroupPath and an EditableImageRasterLayerPath built
            // from the same image path and node id "n1" are unequal. Their image path and node id
            // match, but their runtime types differ.
            return this.GetType() == obj.GetType() &&
                   this.EditableImagePath == obj.EditableImagePath &&
                   this.NodeId == obj.NodeId;
        }

        /// <summary>
        /// The runtime type is not mixed into the hash, so the two paths in the example above hash
        /// alike. That only produces a collision, since Equals still tells them apart.
        /// </summary>
        public override int GetHashCode() {
            return this.EditableImagePath.GetHashCode() ^
                   this.NodeId.GetHashCode();
        }

        public override string ToString() {
            return string.Format(
                "{0} (editableImagePath: {1}, rasterLayerNodeId: {2})",
                this.GetType(),
                this.EditableImagePath,
                this.NodeId
            );
        }

        public override bool Equals(object obj) {
            if (!(obj is EditableImageLayerTreePath)) {
                return false;
            }
            return this.Equals((EditableImageLayerTreePath) obj);
        }

        /// <summary>
        /// Declared on the base type, so == between any two subclass instances lands here and then
        /// in the type-checking Equals.
        /// </summary>
        public static bool operator ==(EditableImageLayerTreePath lhs, EditableImageLayerTreePath rhs) {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) {
                return true;
            }
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(EditableImageLayerTreePath lhs, EditableImageLayerTreePath rhs) {
            return !(lhs == rhs);
        }
    }
}
