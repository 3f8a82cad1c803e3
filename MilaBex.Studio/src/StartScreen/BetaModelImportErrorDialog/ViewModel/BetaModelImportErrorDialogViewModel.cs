/*
 * Backs the dialog shown when a beta model import fails. It supplies the view template and a
 * localized title, and offers two bindable actions: closing the dialog through the base class's
 * dismiss handler, or opening an explanatory web page.
 */
using UnityEngine;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.StartScreen.BetaModelImportErrorDialog.View;
using MilaBex.UI;
using Xamarin.Forms;
using Application = UnityEngine.Application;

namespace MilaBex.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel
{
    public sealed class BetaModelImportErrorDialogViewModel : DialogViewModelBase
    {
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(BetaModelImportErrorDialogTransform));

        public BetaModelImportErrorDialogViewModel(BindableResources resources) : base(resources)
        {
            Title = Messages.V1.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel.BetaModelImportErrorDialogViewModel.Title;
        }

        public void Dismiss()
        {
            // Null-conditional, so dismissing before any handler is assigned does nothing.
            DismissHandler?.Invoke();
        }

        public void OpenAboutBetaModelImportLink()
        {
            Application.OpenURL(Messages.URL.AboutBetaModelImport);
        }
    }
}
