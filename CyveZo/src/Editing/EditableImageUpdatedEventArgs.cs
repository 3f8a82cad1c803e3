/*
 * Event data for an editable image update. It carries the path of the updated layer tree and a
 * raster layer path offered as the candidate for the next active layer.
 */
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing
{
	public sealed class EditableImageUpdatedEventArgs : ITransferableContentUpdatedEventArgs
	{
		public readonly EditableImageLayerTreePath LayerTreePath;
		public readonly EditableImageRasterLayerPath NextActiveRasterLayerCandidate;

		public EditableImageUpdatedEventArgs( EditableImageLayerTreePath layerTreePath, EditableImageRasterLayerPath nextActiveRasterLayerCandidate )
		{
			LayerTreePath = layerTreePath;
			NextActiveRasterLayerCandidate = nextActiveRasterLayerCandidate;
		}
	}
}
