/*
 * Wraps one transferable group of the preview context as a list entry that shows its type label
 * and serial number and can remove its group.
 */
using MilaBex.UI;
using CyveZo.Editing;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class TransferableInstanceItemViewModel : ViewModelBase
    {
        private readonly Context _context;

        private readonly TransferableGroupInfo _transferableGroupInfo;

        public string TransferableGroupId => _transferableGroupInfo.Id;

        public string DisplayName
        {
            get
            {
                // Types missing from the display-name table show as "***", so the text becomes
                // "*** - " followed by the serial number.
                if (!FittingCategory.s_transferableGroupTypeToDisplayName.TryGetValue(_transferableGroupInfo.Type, out var displayName))
                {
                    displayName = "***";
                }

                var serialNo = ResourceNameUtil.GetSerialNoFromResourceName(_transferableGroupInfo.ResourceName);
                return displayName + " - " + serialNo;
            }
        }

        public TransferableInstanceItemViewModel(BindableResources resources, Context context, TransferableGroupInfo transferableGroupInfo) : base(resources)
        {
            _context = context;
            _transferableGroupInfo = transferableGroupInfo;
        }

        public void Remove()
        {
            // Removes the group and its children through the context; success does nothing here
            // and errors go to the Unity log, and this item does not remove itself from any list.
            _context.RemoveTransferableGroupAndChildren(_transferableGroupInfo.Id, () =>
            {

            }, UnityEngine.Debug.LogException);
        }
    }
}
