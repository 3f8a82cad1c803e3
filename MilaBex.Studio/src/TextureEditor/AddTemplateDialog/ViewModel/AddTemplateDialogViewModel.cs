/*
 * Dialog model that lists every clothing category with its initial presets. When a preset is
 * picked, it adds that preset as a template into a target group. It passes a predicate that
 * accepts all types to the shared category builder, plus a callback that queues an add command on
 * the editing context and then closes the dialog. The first category is selected on open so the
 * view starts with a current category.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command.AdvancedEdit;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Messages;
using Xamarin.Forms;

namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel
{
    public sealed class AddTemplateDialogViewModel : ClothingSelectDialogViewModelBase
    {
        private readonly List<CategoryItemViewModel> _categories;

        public override IReadOnlyCollection<CategoryItemViewModel> MainCategories => _categories;
        public override IReadOnlyCollection<CategoryItemViewModel> OtherCategories => new CategoryItemViewModel[0];
        protected override IReadOnlyCollection<CategoryItemViewModel> AllCategories => _categories;

        public AddTemplateDialogViewModel(
            BindableResources resources,
            Context context,
            string destinationTransferableGroupId
        )
            : base(resources)
        {
            Title = Messages.Current.V1.Studio.EditRootScreen.AddClothingCustomItemDialog.TitleAddTemplate;

            // The callback's finally runs DismissHandler even when queuing the command throws, so
            // the dialog closes on both paths. Failures reported later by the async command go to
            // LogException.
            _categories = CreateCategories(resources, context.RestorationInfo.AssetStorage, this, _ => true,
                sourceTransferableGroupResourceName =>
                {
                    try
                    {
                        context.ExecuteAsyncCommand(new AddClothingTemplateCommand(destinationTransferableGroupId,
                                sourceTransferableGroupResourceName, new AsyncResourceRequestOption(10000),
                                Messages.Current.GUI.AvatarEditor.TextureEditor.SketchUniversalCommandUtils.DefaultImage),
                            () => { }, UnityEngine.Debug.LogException);
                    }
                    finally
                    {
                        DismissHandler?.Invoke();
                    }
                });

            // With no categories, nothing is selected and SelectedCategory stays null.
            var selectedCategory = _categories.FirstOrDefault();
            if (selectedCategory != null)
            {
                selectedCategory.IsSelected = true;
                OnPropertyChanged(nameof(SelectedCategory));
            }
        }

    }
}
