/*
 * Wraps one TransferableGroupEntry as an item in a template list. DisplayName joins the group
 * type's mapped display name with the serial number taken from the entry's resource name. Add asks
 * the shared Context to load the group by the entry's id and replace the current one with it.
 */
using Mux;
using MilaBex.UI;
using CyveZo.AssetStorage;
using static CyveZo.AssetStorage.EditableAssetCatalog;
using CyveZo.Editing;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class TransferableTemplateItemViewModel : ViewModelBase
    {
        private readonly Context _context;
        private readonly TransferableGroupEntry _transferableGroupEntry;

        public string DisplayName
        {
            get
            {
                // Group types missing from the lookup table show "***" instead of throwing.
                var displayName = FittingCategory.s_transferableGroupTypeToDisplayName.TryGetValue(_transferableGroupEntry.transferableGroupType, out var t)
                    ? t
                    : "***";

                var serialNo = ResourceNameUtil.GetSerialNoFromResourceName(_transferableGroupEntry.resourceName);
                // For example, a mapped name "Top" and serial "003" give "Top - 003".
                return $"{displayName} - {serialNo}";
            }
        }

        public TransferableTemplateItemViewModel(BindableResources resources, Context context, TransferableGroupEntry transferableGroupEntry) : base(resources)
        {
            _context = context;
            _transferableGroupEntry = transferableGroupEntry;
        }

        public void Add()
        {
            // The success callback does nothing; any exception passed to the failure callback is
            // logged through Unity's Debug.LogException.
            _context.LoadAndReplaceTransferableGroup(_transferableGroupEntry.id, () => { }, UnityEngine.Debug.LogException, true);
        }
    }
}
