/*
 * Returns the layer tree parameter set of the editable image node at the stored path, fetched
 * through the Model each time the query runs.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetEditableImageLayerTreeParameterSetQuery
        : ISyncQuery<LayerTreeParameterSet>
    {
        private readonly EditableImageLayerTreePath path;

        public GetEditableImageLayerTreeParameterSetQuery(EditableImageLayerTreePath path)
        {
            this.path = path;
        }

        public LayerTreeParameterSet Execute(Model model)
        {
            return model.GetEditableImageLayerTree(path).ParameterSet;
        }
    }
}
