using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;

namespace MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel
{
    /// <summary>
    /// Colour node for a sub-group, which has no material colour swatch of its own.
    /// </summary>
    public sealed class SubGroupNodeViewModel : ColorNodeViewModelBase
    {
        public override bool IsMaterialColorShown => false;
    }
}
