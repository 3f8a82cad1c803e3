/*
 * Supplies the unsaved-changes confirmation dialog. It hands the base class two buttons, Save and
 * Don't Save, and each one forwards to a callback supplied by the caller. It also exposes the
 * title, the info text and the screen navigation to the dialog view, which DialogTemplate
 * instantiates.
 */
using Xamarin.Forms;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Messages;
using System;

namespace MilaBex.Studio.UnSavedDialog
{
    public class UnSavedDialogViewModel : ConfirmationDialogViewModelBase
    {
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(UnSavedDialogTransform));

        public ScreenNavigationViewModel ScreenNavigationViewModel => _screenNavigationViewModel;
        public string InfoText => _infoText;

        private ScreenNavigationViewModel _screenNavigationViewModel;
        private string _infoText;

        public UnSavedDialogViewModel(
            GlobalBus globalBus,
            BindableResources resources,
            Action<UnSavedDialogViewModel> saveModelCallback,
            Action<UnSavedDialogViewModel> dontSaveModelCallback) : base(resources, new[]
        {
            new ConfirmationAction
            {
                TranslatedText = Messages.Current.V1.Studio.UnSavedDialog.Save,
                Callback = confirmationDialogViewModelBase =>
                {
                    // The base passes itself as ConfirmationDialogViewModelBase, and casting it
                    // back gives the caller's callback this dialog view model with its own type.
                    saveModelCallback((UnSavedDialogViewModel) confirmationDialogViewModelBase);
                },
                ButtonType = ConfirmationActionViewModel.ConfirmationDialogButtonType.Default
            },
            new ConfirmationAction
            {
                TranslatedText = Messages.Current.V1.Studio.UnSavedDialog.DontSave,
                Callback = confirmationDialogViewModelBase =>
                {
                    dontSaveModelCallback((UnSavedDialogViewModel) confirmationDialogViewModelBase);
                },
                ButtonType = ConfirmationActionViewModel.ConfirmationDialogButtonType.Assertive
            },
        })
        {
            Title = Messages.Current.V1.Studio.UnSavedDialog.Title;

            _screenNavigationViewModel = globalBus.ScreenNavigation;
            _infoText = Messages.Current.V1.Studio.UnSavedDialog.InfoText;

            // InfoText is a get-only property over a field that is assigned after the base
            // constructor has run, so the change is raised explicitly to make bindings read the
            // assigned text.
            OnPropertyChanged(nameof(InfoText));
        }
    }
}
