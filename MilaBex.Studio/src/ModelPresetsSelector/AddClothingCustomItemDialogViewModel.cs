/*
 * Builds the dialog for picking a clothing template to add as a custom item. Categories come from
 * the asset storage and are split into main and other lists by whether their transferable group
 * type equals the target, and the category matching the target is preselected. Choosing a template
 * turns its resource name into a transferable group id, passes that id to the select callback and
 * then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel;
using MilaBex.UI;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class AddClothingCustomItemDialogViewModel : ClothingSelectDialogViewModelBase
    {
        /// <summary>
        /// Both lists filter _categories on each access and return a fresh array, and together they
        /// hold every category exactly once.
        /// </summary>
        public override IReadOnlyCollection<CategoryItemViewModel> MainCategories =>
            _categories.Where(c => c.TransferableGroupType == _targetTransferableGroupType).ToArray();

        public override IReadOnlyCollection<CategoryItemViewModel> OtherCategories =>
            _categories.Where(c => c.TransferableGroupType != _targetTransferableGroupType).ToArray();

        protected override IReadOnlyCollection<CategoryItemViewModel> AllCategories => _categories;

        private readonly List<CategoryItemViewModel> _categories;
        private readonly string _targetTransferableGroupType;

        public AddClothingCustomItemDialogViewModel(
            BindableResources resources,
            Context context,
            string targetTransferableGroupType,
            Action<string> selectCallback,
            Action dismissCallback
        ) : base(resources)
        {
            Title = MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.AddClothingCustomItemDialog.TitleSelectTemplate;
            DismissCallback = dismissCallback;
            _targetTransferableGroupType = targetTransferableGroupType;

            // The filter keeps the shoes group only when the target is itself shoes; for any other
            // target, shoes categories are dropped while all other groups stay.
            _categories = CreateCategories(
                resources,
                context.RestorationInfo.AssetStorage,
                this,
                transferableGroupType => targetTransferableGroupType == "TransferableGroupType.N00.Level1.Shoes" || transferableGroupType != "TransferableGroupType.N00.Level1.Shoes",
                sourceTransferableGroupResourceName =>
                {
                    // The finally block closes the dialog even when the name lookup or the select
                    // callback throws.
                    try
                    {
                        var sourceTransferableGroupId = context.RestorationInfo.AssetStorage.AssetCatalog.GetTransferableGroupByName(sourceTransferableGroupResourceName).id;
                        selectCallback(sourceTransferableGroupId);
                    }
                    finally
                    {
                        DismissHandler?.Invoke();
                    }
                });
            // If no category matches the target, nothing is preselected.
            var initialCategory = _categories.FirstOrDefault(c => c.TransferableGroupType == _targetTransferableGroupType);
            if (initialCategory != null)
            {
                initialCategory.IsSelected = true;
                OnPropertyChanged(nameof(SelectedCategory));
            }
        }
    }
}
