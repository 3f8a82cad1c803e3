/*
 * Code-behind for the import error dialog: its button and link handlers cast the binding context
 * to BetaModelImportErrorDialogViewModel and forward to its Dismiss and link-opening methods.
 */
using UnityEngine.EventSystems;
using MilaBex.Studio.Dialog.View;
using MilaBex.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel;

namespace MilaBex.Studio.StartScreen.BetaModelImportErrorDialog.View
{
    public sealed partial class BetaModelImportErrorDialogTransform : TitledClosableDialogTransform
    {
        public BetaModelImportErrorDialogTransform()
        {
            InitializeComponent();
        }

        public void OnClickOKButton()
        {
            // The cast throws InvalidCastException if BindingContext holds any other type.
            var viewModel = (BetaModelImportErrorDialogViewModel) BindingContext;
            viewModel.Dismiss();
        }

        public void OnSelectAboutBetaModelImportLink(BaseEventData eventData)
        {
            var viewModel = (BetaModelImportErrorDialogViewModel) BindingContext;
            viewModel.OpenAboutBetaModelImportLink();
        }
    }
}
