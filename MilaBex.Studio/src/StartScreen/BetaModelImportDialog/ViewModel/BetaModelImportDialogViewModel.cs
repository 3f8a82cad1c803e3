/*
 * Backs a confirmation dialog drawn from the BetaModelImportDialogTransform template: Import
 * closes the dialog and then runs the callback given at construction, Cancel only closes it, and
 * the link action opens an external page through Unity.
 */
using System;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.StartScreen.BetaModelImportDialog.View;
using MilaBex.UI;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.BetaModelImportDialog.ViewModel
{
    public sealed class BetaModelImportDialogViewModel : DialogViewModelBase
    {
        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(BetaModelImportDialogTransform));

        private readonly Action _onImport;

        public BetaModelImportDialogViewModel(BindableResources resources, Action onImport) : base(resources)
        {
            Title = Messages.V1.Studio.StartScreen.BetaModelImportDialog.ViewModel.BetaModelImportDialogViewModel.Title;
            _onImport = onImport;
        }

        public void Import()
        {
            DismissHandler?.Invoke();
            // This runs after the dismiss call, so the dialog is already closed; onImport must not
            // be null, or this throws.
            _onImport();
        }

        public void Cancel()
        {
            DismissHandler?.Invoke();
        }

        public void OpenAboutBetaModelImportLink()
        {
            UnityEngine.Application.OpenURL(Messages.URL.AboutBetaModelImport);
        }
    }
}
