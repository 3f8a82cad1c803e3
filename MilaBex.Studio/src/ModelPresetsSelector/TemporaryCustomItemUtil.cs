/*
 * Classifies what temporary custom item a transferable group type currently has: a worn one built
 * from the active group, a stashed one from the registry, or none. GetTemporaryCustomItemStatus is
 * the single decision point. The wearing and overwritable checks call it and branch on the item
 * type it returns. The nested classes only hold that result.
 */
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public static partial class TemporaryCustomItemUtil
    {
        public static bool IsWearingTemporaryCustomItem(CustomItemRegistry customItemRegistry, Context context,
            string transferbleGroupType)
        {
            var status = GetTemporaryCustomItemStatus(customItemRegistry, context, transferbleGroupType);
            // A null status, meaning neither a worn nor a stashed item exists for the type, counts
            // as not wearing.
            if (status == null)
            {
                return false;
            }

            return status.CustomItemShownAsTemporary is WornCustomItem;
        }

        public sealed class WornCustomItem : ICustomItem
        {
            public TransferableGroupInfo TransferableGroupInfo { get; }

            public WornCustomItem(TransferableGroupInfo transferableGroupInfo)
            {
                TransferableGroupInfo = transferableGroupInfo;
            }
        }

        public sealed class StashedCustomItem : ICustomItem
        {
            public StashedCustomItemModel StashedCustomItemModel { get; }

            public StashedCustomItem(StashedCustomItemModel stashedCustomItemModel)
            {
                StashedCustomItemModel = stashedCustomItemModel;
            }
        }

        public sealed class TemporaryCustomItemStatus
        {
            public ICustomItem CustomItemShownAsTemporary { get; }
            public bool CustomItemModelIsSelected { get; }

            public TemporaryCustomItemStatus(ICustomItem customItemShownAsTemporary, bool customItemModelIsSelected)
            {
                CustomItemShownAsTemporary = customItemShownAsTemporary;
                CustomItemModelIsSelected = customItemModelIsSelected;
            }
        }

        public static TemporaryCustomItemStatus GetTemporaryCustomItemStatus(CustomItemRegistry customItemRegistry,
            Context context, string transferableGroupType)
        {
            var transferableGroupId = context.GetTransferableGroupIdOfType(transferableGroupType);
            var transferableGroupInfo =
                transferableGroupId != null ? context.GetActiveTransferableGroupInfo(transferableGroupId) : null;
            if (transferableGroupInfo != null)
            {
                var customItemId =
                    new CustomItemId(transferableGroupInfo.ResourceName, transferableGroupInfo.Revision);
                // The active group counts as a worn temporary if UpdatedSinceLastRevision is true,
                // or if both of these hold: its name is not an original one or is not registered
                // in asset storage, and no file or stashed item exists for its name and revision.
                // Because && binds tighter than ||, UpdatedSinceLastRevision alone is enough. A
                // worn result always has the selected flag set to true.
                if (transferableGroupInfo.UpdatedSinceLastRevision || (!transferableGroupInfo.HasOriginalResourceName ||
                                                                       !customItemRegistry
                                                                           .CheckIfIsRegisteredInAssetStorage(
                                                                               transferableGroupInfo
                                                                                   .ResourceName))
                                                                   && (customItemRegistry
                                                                           .SearchFileCustomItem(customItemId) == null &&
                                                                       customItemRegistry.SearchStashedCustomItemById(
                                                                           customItemId) == null))
                {
                    return new TemporaryCustomItemStatus(new WornCustomItem(transferableGroupInfo), true);
                }
            }

            // Otherwise the code falls back to a stashed item of the same type; this branch is
            // also reached when the group id or the active group info is null.
            var stashedCustomItemByType = customItemRegistry.SearchStashedCustomItemByType(transferableGroupType);
            if (stashedCustomItemByType != null)
            {
                bool isWearing;
                // The item counts as selected only when the active group matches both the stashed
                // resource name and revision; for example, the same name with a different revision
                // gives false.
                if (transferableGroupInfo != null && transferableGroupInfo.ResourceName ==
                                                  stashedCustomItemByType.ResourceName &&
                                                  transferableGroupInfo.Revision == stashedCustomItemByType.Revision)
                {
                    isWearing = true;
                }
                else
                {
                    isWearing = false;
                }

                return new TemporaryCustomItemStatus(new StashedCustomItem(stashedCustomItemByType), isWearing);
            }

            // Null means the type has neither a worn temporary nor a stashed item.
            return null;
        }

        public static bool GetTemporaryCustomItemOverwritable(CustomItemRegistry customItemRegistry, Context context,
            string transferableGroupType)
        {
            var info = GetTemporaryCustomItemStatus(customItemRegistry, context, transferableGroupType);
            if (info == null)
            {
                return false;
            }

            CustomItemId customItemId;
            // Both variants map to a resource-name-and-revision id. Any other ICustomItem
            // implementation is reported as not overwritable.
            switch (info.CustomItemShownAsTemporary)
            {
                case StashedCustomItem stashedCustomItem:
                    customItemId =
                        new CustomItemId(stashedCustomItem.StashedCustomItemModel.ResourceName,
                            stashedCustomItem.StashedCustomItemModel.Revision);
                    break;
                case WornCustomItem wornCustomItem:
                    customItemId = new CustomItemId(wornCustomItem.TransferableGroupInfo.ResourceName,
                        wornCustomItem.TransferableGroupInfo.Revision);
                    break;
                default:
                    return false;
            }

            // Overwritable exactly when the registry finds a file item to overwrite for that id.
            return customItemRegistry.SearchFileCustomItemToOverwrite(customItemId) != null;
        }
    }
}
