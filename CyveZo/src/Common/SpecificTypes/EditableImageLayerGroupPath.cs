namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a layer group object in the given editable image layer tree
    /// 
    /// Format: (transferable-id, image-id, node-id)
    /// </summary>
    public sealed class EditableImageLayerGroupPath : EditableImageLayerTreePath {
        /// <summary>
        /// Adds no state. Equality in the base class also checks the runtime type, so a group path
        /// never equals a raster layer path with the same ids.
        /// </summary>
        public EditableImageLayerGroupPath(
            EditableImagePath editableImagePath,
            string nodeId
        ) : base(
            editableImagePath,
            nodeId
        ) { }
    }
}
