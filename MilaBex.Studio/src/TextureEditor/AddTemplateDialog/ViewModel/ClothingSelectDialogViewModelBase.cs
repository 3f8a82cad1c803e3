/*
 * Shared base for dialogs that show clothing categories and their presets, keep one category
 * selected and pass a preset choice to a callback. CreateCategories builds category models from a
 * fixed table of clothing types. It fills each one with the catalog presets whose resource names
 * match the expected layout and whose serial segment contains "Initial". Each category reports
 * selection changes back through OnSelectStateChanged, which clears the others, so
 * SelectedCategory finds the single selected item in the subclass's AllCategories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CyveZo.AssetStorage;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command.AdvancedEdit;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.TextureEditor.AddTemplateDialog.View;
using MilaBex.UI;
using MilaBex.UI.Messages;
using Xamarin.Forms;

namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel
{
    public abstract class ClothingSelectDialogViewModelBase : DialogViewModelBase, ICategoryItemSelectStateListener
    {
        /// <summary>
        /// Points the dialog host at ClothingSelectDialogTransform as the view for this model.
        /// </summary>
        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(ClothingSelectDialogTransform));

        public abstract IReadOnlyCollection<CategoryItemViewModel> MainCategories { get; }
        public abstract IReadOnlyCollection<CategoryItemViewModel> OtherCategories { get; }

        protected abstract IReadOnlyCollection<CategoryItemViewModel> AllCategories { get; }
        /// <summary>
        /// Scans the list on each read and returns null if nothing is selected.
        /// </summary>
        public CategoryItemViewModel SelectedCategory => AllCategories.FirstOrDefault(c => c.IsSelected);

        protected ClothingSelectDialogViewModelBase(BindableResources resources) : base(resources)
        {
            ShowCloseButtonIfAvailable = true;
        }

        /// <summary>
        /// Builds both message keys from category and serial number. The resource path uses
        /// category2 when given, otherwise category. For NeckAccessory with serial Initial01 the
        /// path is
        /// caldatra/VRoid/Clothing/AccessoryNeck/N00/Initial01/TransferableGroupType.N00.Level1.NeckAccessory.transferablegroup,
        /// the same shape the regex in CreateCategories accepts.
        /// </summary>
        private static PresetViewModel CreatePresetViewModelBySerialNo(BindableResources resources,
            IAssetStorage assetStorage, string category, string category2, string serialNo,
            Action<string> selectCallback)
        {
            const string messageBasePath = "V1.Studio.EditRootScreen.AddClothingCustomItemDialog.Item.";
            return new PresetViewModel(resources, assetStorage,
                Messages.CurrentDictionary[messageBasePath + category + "." + serialNo + ".ClothingName"],
                Messages.CurrentDictionary[messageBasePath + category + "." + serialNo + ".TemplateName"],
                "caldatra/VRoid/Clothing/" + (category2 ?? category) + "/N00/" + serialNo +
                "/TransferableGroupType.N00.Level1." +
                category + ".transferablegroup", selectCallback);
        }

        public static List<CategoryItemViewModel> CreateCategories(BindableResources resources,
            IAssetStorage assetStorage, ICategoryItemSelectStateListener selectStateListener,
            Func<string, bool> transferableGroupTypePredicate,
            Action<string> selectCallback)
        {
            // Group 1 captures the serial segment after N00. Because \w excludes slashes, each \w+
            // matches a single path element.
            var regex = new Regex(@"^caldatra/VRoid/Clothing/\w+/N00/(\w+)/TransferableGroupType\.N00\.Level1\.\w+\.transferablegroup$");
            // Entries are processed in this order, which is also the order of the returned list.
            // Where the second slug is not null, it replaces the first as the folder name in built
            // resource paths.
            var settings = new (string TransferableGroupType, string CategorySlug, string CategorySlug2, string TranslatedDisplayName)[]
            {
                ("TransferableGroupType.N00.Level1.Tops", "Tops", null,
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Tops),
                ("TransferableGroupType.N00.Level1.Onepiece", "Onepiece", null,
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Onepiece),
                ("TransferableGroupType.N00.Level1.Bottoms", "Bottoms", null,
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Bottoms),
                ("TransferableGroupType.N00.Level1.NeckAccessory", "NeckAccessory", "AccessoryNeck",
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.NeckAccessory),
                ("TransferableGroupType.N00.Level1.ArmAccessory", "ArmAccessory", "AccessoryArm",
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.ArmAccessory),
                ("TransferableGroupType.N00.Level1.InnerTop", "InnerTop", null,
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.InnerTop),
                ("TransferableGroupType.N00.Level1.InnerBottom", "InnerBottom", null,
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.InnerBottom),
                ("TransferableGroupType.N00.Level1.Socks", "Socks", null,
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Socks),
                ("TransferableGroupType.N00.Level1.Shoes", "Shoes", null,
                    Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Shoes),
            };

            var ret = new List<CategoryItemViewModel>();
            foreach (var setting in settings)
            {
                // Types rejected by the predicate get no category at all.
                if (!transferableGroupTypePredicate(setting.TransferableGroupType)) continue;

                var presets = new List<PresetViewModel>();
                // The whole catalog is scanned once for each accepted type.
                foreach (EditableAssetCatalog.TransferableGroupEntry asset in assetStorage.AssetCatalog.TransferableGroupEntries)
                {
                    if (asset.transferableGroupType != setting.TransferableGroupType) continue;

                    var match = regex.Match(asset.resourceName);
                    if (!match.Success) continue;

                    var serialNumber = match.Groups[1].Value;
                    // Only serials containing Initial become presets. A category with no such
                    // serials is still added, with an empty preset list.
                    if (!serialNumber.Contains("Initial")) continue;

                    var preset = CreatePresetViewModelBySerialNo(resources, assetStorage,
                        setting.CategorySlug, setting.CategorySlug2, serialNumber,
                        selectCallback);
                    presets.Add(preset);
                }

                var cvm = new CategoryItemViewModel(resources, setting.TranslatedDisplayName, setting.TransferableGroupType, presets, selectStateListener);
                ret.Add(cvm);
            }

            return ret;
        }

        public void OnSelectStateChanged(CategoryItemViewModel categoryItem)
        {
            // Only a selection acts here. Clearing the others sets each to false, which calls back
            // here with IsSelected false and does nothing. ToList copies the filtered items before
            // they are changed. Deselecting an item without selecting another raises no
            // SelectedCategory change.
            if (categoryItem.IsSelected)
            {
                AllCategories.Where(c => c != categoryItem).ToList().ForEach(c => c.IsSelected = false);
                OnPropertyChanged(nameof(SelectedCategory));
            }
        }
    }
}
