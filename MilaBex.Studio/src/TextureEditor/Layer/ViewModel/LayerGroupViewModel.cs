/*
 * View model for one layer group in the texture editor; it keeps the engine model it was built
 * with and the group's path, which is fixed at construction.
 */
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.TextureEditor.Layer.ViewModel
{
	public sealed class LayerGroupViewModel : ViewModelBase
	{
		private readonly Engine.Model _engine;

		public EditableImageLayerGroupPath Path
		{
			get;
		}

		public LayerGroupViewModel(BindableResources resources, Engine.Model engine, EditableImageLayerGroupPath path) : base(resources)
		{
			_engine = engine;
			Path = path;
		}
	}
}
