/*
 * Returns the parameter set of one raster layer of an editable image, fetched through the Model by
 * the path captured at construction.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetEditableImageRasterLayerParameterSetQuery
        : ISyncQuery<RasterLayerParameterSet>
    {
        private readonly EditableImageRasterLayerPath path;

        public GetEditableImageRasterLayerParameterSetQuery(EditableImageRasterLayerPath path)
        {
            this.path = path;
        }

        public RasterLayerParameterSet Execute(Model model)
        {
            return model.GetEditableImageRasterLayer(path).ParameterSet;
        }
    }
}
