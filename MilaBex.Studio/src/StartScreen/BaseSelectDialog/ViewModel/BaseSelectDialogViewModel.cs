/*
 * Builds the state of the base selection dialog: a localized title and a fixed pair of items,
 * female first and male second, each tied to a preset pattern, a variant type and a thumbnail.
 * When an item is selected, it calls back into LoadAndDismiss. That method asks the main view
 * model to start a new file from the chosen base and then closes the dialog.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using MilaBex.UI;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.StartScreen.BaseSelectDialog.View;

namespace MilaBex.Studio.StartScreen.BaseSelectDialog.ViewModel {
    public sealed class BaseSelectDialogViewModel : DialogViewModelBase {
        private readonly MainViewModel _mainViewModel;
        private readonly BaseItemViewModel[] _items;
        /// <summary>
        /// Template that creates a BaseSelectDialogTransform as this dialog's view; DialogTemplate
        /// returns this same instance every time.
        /// </summary>
        private readonly DataTemplate _dialogTemplate = new DataTemplate(typeof(BaseSelectDialogTransform));

        public override DataTemplate DialogTemplate => _dialogTemplate;
        public IReadOnlyCollection<BaseItemViewModel> Items => _items;

        public BaseSelectDialogViewModel(BindableResources resources, MainViewModel mainViewModel) : base(resources) {
            Title = MilaBex.UI.Messages.Messages.Current.Studio.Scripts.StartScreen.BaseSelectDialog.ViewModel.BaseSelectDialogViewModel.SelectBase;
            var womanTranslatedDisplayName = MilaBex.UI.Messages.Messages.Current.Studio.Scripts.StartScreen.BaseSelectDialog.ViewModel.BaseSelectDialogViewModel.Woman;
            var manTranslatedDisplayName = MilaBex.UI.Messages.Messages.Current.Studio.Scripts.StartScreen.BaseSelectDialog.ViewModel.BaseSelectDialogViewModel.Man;
            _mainViewModel = mainViewModel;
            // Each item gets this dialog and the main action handler, so its Select can mark the
            // work unsaved and then call LoadAndDismiss. For example, choosing the second item
            // passes "Preset_M" and "M00".
            _items = new[] {
                new BaseItemViewModel(
                    resources, this,
                    womanTranslatedDisplayName,
                    "Preset_F", "F00",
                    resources.BaseAvatarFemaleThumbnail,
                    _mainViewModel.ActionHandler
                ),
                new BaseItemViewModel(
                    resources, this,
                    manTranslatedDisplayName,
                    "Preset_M", "M00",
                    resources.BaseAvatarMaleThumbnail,
                    _mainViewModel.ActionHandler
                ),
            };
        }

        public void LoadAndDismiss(string presetPattern, string modelVariantType) {
            _mainViewModel.InitializeCurrentFileAndMoveToEditRoot(presetPattern, modelVariantType);
            // Dismissal comes only after the file is initialized; when no dismiss handler is set,
            // this call is skipped.
            DismissHandler?.Invoke();
        }
    }
}
