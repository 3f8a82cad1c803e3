/*
 * Colour-tree node for a sub group that only labels its children: it passes its translation key,
 * checkbox flag and palette to the base and reports its material colour as not shown.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel
{
    public sealed class SubGroupNodeViewModel : ColorNodeViewModelBase
    {
        public override bool IsMaterialColorShown => false;

        public SubGroupNodeViewModel(DesignEditor.ViewModel designEditor, string translationKey, bool isCheckBoxShown, ColorPaletteViewModel colorPalette)
            : base(designEditor, translationKey, isCheckBoxShown, colorPalette)
        {
        }
    }
}
