/*
 * Code-behind for a panel of accessory editing buttons. Each handler casts BindingContext to the
 * edit root screen view model to reach the accessory editor, resources, current file and global
 * bus. The localized button labels are exposed as properties and re-announced when text changes.
 * Handlers either act on the accessory editor directly, open the texture editor, or push a screen
 * whose view model is built by a factory method passed to the screen navigation.
 */
namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
    using MilaBex.Studio;
    using Xamarin.Forms.Xaml;
    using MilaBex.UI;
    using MilaBex.UI.Messages;

    public sealed partial class AccessoryPropertyPanel : TranslatableRectTransform
    {
        /// <summary>
        /// Raises change notifications for both label properties, so bound labels re-read their
        /// text from Messages.Current.
        /// </summary>
        protected override void TextPropertyChange()
        {
            this.OnPropertyChanged(nameof(EditPreset));
            this.OnPropertyChanged(nameof(Customize));
        }

        public string EditPreset => Messages.Current.GUI.AvatarEditor.Common.EditTexture;
        public string Customize => Messages.Current.GUI.AvatarEditor.Common.Customize;

        public AccessoryPropertyPanel()
        {
            InitializeComponent();
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
        }

        private void OnAddBoneButtonClicked()
        {
            // A direct cast, so a BindingContext of any other type throws InvalidCastException
            // here.
            var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)BindingContext;
            viewModel.AccessoryEditor.SetPosSelectedInstance();
        }

        private void OnEditTextureButtonClicked()
        {
            var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)BindingContext;
            viewModel.MoveToTextureEditorScreen(
                canBakeColorToTexture: viewModel.AccessoryEditor.CanBakeColorToTexture,
                multiCustomItemSaving: null,
                initialTransferableGroupType: viewModel.AccessoryEditor.SelectedInstance?.transferableInfo?.GroupType);
        }

        private void OnEditDesignButtonClicked()
        {
            var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)BindingContext;
            // Passes the factory method itself rather than a built view model.
            viewModel.GlobalBus.ScreenNavigation.Push(null, EditDesignButtonClicked, false);
        }

        private ScreenViewModelBase EditDesignButtonClicked()
        {
            var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)BindingContext;
            var child = viewModel.AccessoryEditor;

            // The design screen receives the same accessory editor instance the root view model
            // holds, so both work on one editor's state.
            return new MilaBex.Studio.AccessoryDesignEditorScreen.ViewModel(
                viewModel.Resources,
                viewModel.CurrentFile,
                viewModel.GlobalBus,
                child);
        }

        private void OnEditBoneButtonClicked()
        {
            var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)BindingContext;
            viewModel.GlobalBus.ScreenNavigation.Push(null, EditBoneButtonClicked, false);
        }

        private MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel EditBoneButtonClicked()
        {
            var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)BindingContext;
            // Unlike the design screen, the bone editor screen is given no accessory editor.
            return new MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel(viewModel.Resources, viewModel.CurrentFile, viewModel.GlobalBus);
        }
        private void __InitComponentRuntime() {
            Extensions.LoadFromXaml((global::Xamarin.Forms.BindableObject)this, typeof(AccessoryPropertyPanel));
	    }
    }
}
