/*
 * Answers resource-name questions against an editable asset catalog that is held for the object's
 * lifetime: whether a name exists, and the current id of the asset with that name. GetUpdatedId
 * checks membership first, so an unknown name raises KeyNotFoundException with the name in its
 * message.
 */
using CyveZo.AssetStorage;

namespace CyveZo.Common.AssetTypes
{
    public sealed class AssetUpdateInfo
    {
        private readonly EditableAssetCatalog editableCatalog;

        public AssetUpdateInfo(EditableAssetCatalog editableCatalog)
        {
            this.editableCatalog = editableCatalog;
        }

        public bool IsValidResourceName(string resourceName)
        {
            return editableCatalog.ContainsAssetName(resourceName);
        }

        public string GetUpdatedId(string resourceName)
        {
            if (!editableCatalog.ContainsAssetName(resourceName))
            {
                throw new System.Collections.Generic.KeyNotFoundException(
                    $"ResourceName `{resourceName}' not found");
            }

            return editableCatalog.GetAssetByName(resourceName).id;
        }
    }
}
