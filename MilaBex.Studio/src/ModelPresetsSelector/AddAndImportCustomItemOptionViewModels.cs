/*
 * Two option view models for the preset selector. The add option awaits the custom item saving
 * confirmation, then calls AddCustomItem on its model with a callback. That callback picks an
 * empty thumbnail for hair types and registers the item through CustomItemSaveUtil. The import
 * option runs a single-file dialog and CustomItemRegistry.ImportCustomItem inside a message
 * overlay. Neither option tracks selection, so both UpdateIsSelected methods are empty.
 */
using System;
using System.Linq;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.TextureSource;
using CyveZo;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    /// <summary>
    /// Option that adds a new custom item of its model's group type, built from the current model;
    /// every field is set once in the constructor.
    /// </summary>
    public sealed class AddCustomItemOptionViewModel : ViewModelBase, IOptionViewModel
    {
        private readonly AddCustomItemModelBase _modelBase;
        private readonly Context _context;
        private readonly GlobalBus _globalBus;
        private readonly CustomItemRegistry _customItemRegistry;
        private readonly IPresetsSelectorViewModel _presetsSelectorViewModel;
        private readonly PresetCategoryModel _presetCategoryModel;


        public object Model => _modelBase;

        public AddCustomItemOptionViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            PresetCategoryModel presetCategoryModel,
            CustomItemRegistry customItemRegistry,
            AddCustomItemModelBase modelBase,
            Context context,
            IPresetsSelectorViewModel presetsSelectorViewModel) : base(resources)
        {
            _modelBase = modelBase;
            _context = context;
            _customItemRegistry = customItemRegistry;
            _globalBus = globalBus;
            _presetsSelectorViewModel = presetsSelectorViewModel;
            _presetCategoryModel = presetCategoryModel;
        }

        /// <summary>
        /// Empty, so the add option never marks itself selected, whatever is active.
        /// </summary>
        public void UpdateIsSelected(
            System.Collections.Generic.IReadOnlyDictionary<string, CyveZo.Editing.TransferableGroupInfo> activeTransferableGroups,
            System.Collections.Generic.IReadOnlyDictionary<CyveZo.Common.Types.CustomItemId, CyveZo.Editing.TransferableGroupInfo> customItemIndex)
        {
        }

        /// <summary>
        /// Async void, so exceptions are not returned to the caller. The method returns early,
        /// without adding anything, when the confirmation check for stashed or worn temporary items
        /// returns false.
        /// </summary>
        public async void AddItem()
        {
            // Awaits the confirmation with the selector's multi-item saving model, the target
            // group type, file metadata built from the engine's current metadata, a fresh
            // thumbnail provider and the Edit message type.
            if (!await EditRootScreen.ConfirmCustomItemSavingDialog.ConfirmCustomItemSavingDialogUtil.CheckStashedAndSpecifiedWornTemporaryAsNewItems(_globalBus,
                _presetsSelectorViewModel.MultiCustomItemSavingModel,
                _modelBase.TransferableGroupType,
                Saving.VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_presetsSelectorViewModel.Engine.VRoidFileMetaData),
                _globalBus.CreateThumbnailProvider(),
                EditRootScreen.ConfirmCustomItemSavingDialog.ConfirmCustomItemSavingDialogUtil.MessageType.Edit))
            {
                return;
            }

            // Passes the bus, context and category model, plus a callback that saves the item;
            // AddCustomItem decides when that callback runs.
            await _modelBase.AddCustomItem(_globalBus, _context, _presetCategoryModel, () =>
            {
                // マイナス表現など、髪メッシュがなくてもUI上の都合で髪の種類が選択される場合に、文字通り空の髪サムネ画像を使う対応
                UnityEngine.Texture2D thumbnail = null;
                // Exact string match against seven hair group types; for any other type the
                // thumbnail stays null and is passed to SaveCustomItem as null.
                if (new[]
                {
                    "TransferableGroupType.N00.Level1.AllHair",
                    "TransferableGroupType.N00.Level1.HairFront",
                    "TransferableGroupType.N00.Level1.HairBack",
                    "TransferableGroupType.N00.Level1.HairTied",
                    "TransferableGroupType.N00.Level1.HairAhoge",
                    "TransferableGroupType.N00.Level1.HairHanege",
                    "TransferableGroupType.N00.Level1.HairSideburns",
                }.Any(type => type == _modelBase.TransferableGroupType))
                {
                    thumbnail = Resources.EmptyHairCustomItemThumbnail;
                }

                // The parent is whatever group of this type is active at callback time. The item
                // is registered without being written to disk.
                var parentTransferableGroupId =
                    _context.GetTransferableGroupIdOfType(_modelBase.TransferableGroupType);
                // tryOverwrite is false, so this save always targets a new item and never replaces
                // an existing one.
                CustomItemSaveUtil.SaveCustomItem(_customItemRegistry, _context,
                    Saving.VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_presetsSelectorViewModel
                        .Engine.VRoidFileMetaData),
                    parentTransferableGroupId,
                    tryOverwrite: false, _globalBus.CreateThumbnailProvider(), thumbnail);
            });
        }
    }
    
    /// <summary>
    /// Option that imports a custom item file chosen by the user.
    /// </summary>
    public sealed class ImportCustomItemOptionViewModel : ViewModelBase, IOptionViewModel
    {
        private readonly ImportCustomItemModel _modelBase;
        private readonly GlobalBus _globalBus;
        private readonly CustomItemRegistry _customItemRegistry;


        public object Model => _modelBase;

        public ImportCustomItemOptionViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            CustomItemRegistry customItemRegistry,
            ImportCustomItemModel modelBase
        ) : base(resources)
        {
            _modelBase = modelBase;
            _customItemRegistry = customItemRegistry;
            _globalBus = globalBus;
        }

        /// <summary>
        /// Empty, as for the add option: the import option never shows as selected.
        /// </summary>
        public void UpdateIsSelected(
            System.Collections.Generic.IReadOnlyDictionary<string, CyveZo.Editing.TransferableGroupInfo> activeTransferableGroups,
            System.Collections.Generic.IReadOnlyDictionary<CyveZo.Common.Types.CustomItemId, CyveZo.Editing.TransferableGroupInfo> customItemIndex)
        {
        }
        // カスタムアイテムをインポート
        public async void ImportItem()
        {
            // The overlay is started before the dialog opens. It is finished both on cancel and
            // after the import, so every path ends it.
            _globalBus.MessageOverlayProvider.Start(Messages.Current.Studio.MessageOverlay.MessageOverlayViewModel.ImportCustomItem);
            // The title and file-type label are read from the current message table on each call.
            var dialogTitle = Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ImportCustomItem.Dialogtitle;
            var extensionTypeName =
                Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ImportCustomItem.DialogFileType;
            // The filter offers only files with the custom item extension.
            var selectedPath = await Util.FileDialogUtil.OpenFilePanelSingle(dialogTitle, null,
                new[] { new Util.FileDialogUtil.ExtensionFilter(extensionTypeName, "vroidcustomitem") });
            // A null path means the file dialog was cancelled.
            if (selectedPath == null)
            {
                _globalBus.MessageOverlayProvider.Finish();
                return;
            }

            // Import failures go to CustomItemErrorDialogUtil.ImportError, which is passed in as
            // the error handler.
            await _customItemRegistry.ImportCustomItem(_globalBus, selectedPath,
                CustomItemErrorDialogUtil.ImportError);
            _globalBus.MessageOverlayProvider.Finish();
        }
    }
}
