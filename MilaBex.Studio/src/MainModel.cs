/*
 * Holds state shared across the studio: the asset storage, a PlayFab user model, a registry of
 * custom items, category colour selections and the currently open file. MainActionHandler.Open
 * replaces that file.
 */
using MilaBex.Studio.Component;
using MilaBex.Studio.ColorSelection.Model;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;
using CyveZo.AssetStorage;
using System.Linq;

namespace MilaBex.Studio
{
    public sealed class MainModel
    {
        internal readonly IAssetStorage assetStorage;
        internal readonly PlayFabUserModel playFabUser;
        internal readonly CustomItemRegistry customItemRegistry;

        internal readonly CategoryColorSelectionCollection categoryColorSelectionCollection;
        internal CurrentFileModel currentFile;

        public MainModel(IAssetStorage assetStorage, CurrentFileModel currentFile, CustomItemRegistry customItemRegistry)
        {
            this.assetStorage = assetStorage;
            playFabUser = new PlayFabUserModel(assetStorage, true, false);
            // On success the registry receives the group types of the customizable categories. On
            // failure the exception is logged.
            playFabUser.LoadCatalogAndInventory(() =>
            {
                // Uses the constructor parameter, not the field, so it works even if the callback
                // runs before the field is set below.
                customItemRegistry.InitializeCustomizableTransferableGroupTypes(playFabUser.GetCustomizableTransferableGroupTypes().Select(customItemCategoryModel => customItemCategoryModel.TransferableGroupType));
            }, e => UnityEngine.Debug.LogException(e));
            this.customItemRegistry = customItemRegistry;

            categoryColorSelectionCollection = CategoryColorSelectionCollection.Create();

            this.currentFile = currentFile;
        }
    }
}
