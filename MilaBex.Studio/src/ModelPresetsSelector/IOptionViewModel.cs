/*
 * One option in the presets selector, which refreshes its selected state from the active groups
 * keyed by id and from the custom-item index.
 */
using System.Collections.Generic;
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public interface IOptionViewModel
    {
        void UpdateIsSelected(IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups, IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex);
    }
}
