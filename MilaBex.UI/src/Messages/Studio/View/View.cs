/*
 * Studio-level view messages; its only section is ModelPresets, set once at construction.
 */
namespace MilaBex.UI.Messages.Studio.View
{
	public sealed class View
	{
        public ModelPresets.ModelPresets ModelPresets { get; }

        public View
        (
			ModelPresets.ModelPresets ModelPresets
        )
        {
            this.ModelPresets = ModelPresets;  
        }
	}
}
