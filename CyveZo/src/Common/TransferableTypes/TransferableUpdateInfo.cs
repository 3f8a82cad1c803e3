/*
 * Maps a resource name to the id of the transferable group with that name in the
 * EditableAssetCatalog passed to the constructor. Both lookups first ask the catalog whether the
 * name exists and only then fetch the group, so each successful call queries the catalog twice.
 */
using System.Collections.Generic;
using CyveZo.AssetStorage;

namespace CyveZo.Common.TransferableTypes
{
    public sealed class TransferableUpdateInfo
    {
        private readonly EditableAssetCatalog editableCatalog;

        public TransferableUpdateInfo(EditableAssetCatalog editableCatalog)
        {
            this.editableCatalog = editableCatalog;
        }
        
        /// <summary>
        /// Throws KeyNotFoundException with the resource name in the message when the catalog has
        /// no such group. Use TryGetUpdatedId when a missing name is expected.
        /// </summary>
        public string GetUpdatedId(string resourceName)
        {
            if (!editableCatalog.ContainsTransferableGroupName(resourceName))
            {
                throw new KeyNotFoundException(string.Format("ResourceName `{0}' not found", resourceName));
            }

            return editableCatalog.GetTransferableGroupByName(resourceName).id;
        }

        /// <summary>
        /// Same lookup as GetUpdatedId, but an unknown name returns false with a null id instead of
        /// throwing.
        /// </summary>
        public bool TryGetUpdatedId(string resourceName, out string transferableGroupId)
        {
            if (!editableCatalog.ContainsTransferableGroupName(resourceName))
            {
                transferableGroupId = null;
                return false;
            }

            transferableGroupId = editableCatalog.GetTransferableGroupByName(resourceName).id;
            return true;
        }
    }
}
