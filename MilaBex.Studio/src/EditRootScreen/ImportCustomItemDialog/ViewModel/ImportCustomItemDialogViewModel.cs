/*
 * A confirmation dialog offering to wear an imported custom item, with wear and don't-wear
 * buttons. Wear runs the caller's parameterless callback, and don't-wear has no callback, so both
 * buttons end with the dialog being dismissed. The shown name is the item's display name followed
 * by a localized suffix.
 */
namespace MilaBex.Studio.EditRootScreen.ImportCustomItemDialog.ViewModel
{
    public sealed class ImportCustomItemDialogViewModel : MilaBex.Studio.Dialog.ViewModel.ConfirmationDialogViewModelBase
    {
        private readonly string _displayName;

        public string DisplayName
        {
            get
            {
                // Read on every get. A null display name yields just the suffix, because string
                // concatenation treats null as empty.
                var importedLabel = MilaBex.UI.Messages.Messages.Current.Studio.EditRootScreen.ImportCustomItemDialog.importedLabel;
                return _displayName + importedLabel;
            }
        }

        public override Xamarin.Forms.DataTemplate DialogTemplate { get; } = new Xamarin.Forms.DataTemplate(typeof(MilaBex.Studio.EditRootScreen.ImportCustomItemDialog.View.ImportCustomItemDialogTransform));

        public ImportCustomItemDialogViewModel(
            MilaBex.UI.BindableResources resources,
            System.Action confirmationCallback,
            string displayName) : base(
                resources,
                new[]
                {
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        // Any exception from the callback is caught and logged by the action view
                        // model, and the dialog is still dismissed.
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.Studio.EditRootScreen.ImportCustomItemDialog.Wear,
                        Callback = _ => confirmationCallback.Invoke(),
                        ButtonType = MilaBex.Studio.Dialog.ViewModel.ConfirmationActionViewModel.ConfirmationDialogButtonType.Primitive,
                    },
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.Studio.EditRootScreen.ImportCustomItemDialog.DontWear,
                        Callback = null
                    }
                })
        {
            Title = MilaBex.UI.Messages.Messages.Current.Studio.EditRootScreen.ImportCustomItemDialog.Title;
            // Assigned after the base constructor; no change notification is raised for
            // DisplayName.
            _displayName = displayName;
        }
    }
}
