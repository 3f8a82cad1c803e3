/*
 * Lists paths to the direct children of an editable image's root layer group, each built from the
 * image path and the child's node id. Nested groups are not walked. Every child of the root must
 * be a raster layer.
 */
using System;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetEditableImageRasterLayersQuery
        : ISyncQuery<EditableImageRasterLayerPath[]>
    {
        private readonly EditableImagePath path;

        public GetEditableImageRasterLayersQuery(EditableImagePath path)
        {
            this.path = path;
        }

        public EditableImageRasterLayerPath[] Execute(Model model)
        {
            var editableImage = model.GetEditableImage(path);

            // The check runs before any path is built, so one non-raster child fails the whole
            // query instead of giving a partial list. An empty root group passes and gives an
            // empty array.
            if (
                editableImage.RootLayerGroup.Children.Any(child =>
                    child.LayerTreeType != LayerTreeType.RasterLayer
                )
            )
            {
                throw new InvalidOperationException(
                    "This query assumes that every layer is a RasterLayer"
                );
            }

            return editableImage
                .RootLayerGroup.Children.Select(child => new EditableImageRasterLayerPath(
                    path,
                    child.NodeId
                ))
                .ToArray();
        }
    }
}
