namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Refers to a raster layer object in the given editable image layer tree
    /// 
    /// Format: (transferable-id, image-id, node-id)
    /// </summary>
    public sealed class EditableImageRasterLayerPath : EditableImageLayerTreePath {
        /// <summary>
        /// Adds no state. The base equality checks the runtime type, so this never equals a
        /// layer-group path with the same ids.
        /// </summary>
        public EditableImageRasterLayerPath(
            EditableImagePath editableImagePath,
            string nodeId
        ) : base(
            editableImagePath,
            nodeId
        ) { }
    }
}
