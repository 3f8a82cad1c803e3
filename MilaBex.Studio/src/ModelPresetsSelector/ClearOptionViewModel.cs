/*
 * Option entry that removes the category's current item. It has no group id and never updates its
 * selection state, and ClearTransferableGroup hands off to the owning PresetCategoryViewModel.
 */
using System.Collections.Generic;
using MilaBex.UI;
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    internal sealed class ClearOptionViewModel : ViewModelBase, IOptionViewModel
    {
        private readonly PresetCategoryViewModel _category;

        public object Model => "ClearOptionModel";

        public ClearOptionViewModel(PresetCategoryViewModel category) : base(category.Resources)
        {
            _category = category;
        }

        public string TransferableGroupId => null;

        /// <summary>
        /// Does nothing, so context changes never mark this option selected.
        /// </summary>
        public void UpdateIsSelected(IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups,
            IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
        {
        }

        public void ClearTransferableGroup()
        {
            _category.ClearTransferableGroup();
        }
    }
}
