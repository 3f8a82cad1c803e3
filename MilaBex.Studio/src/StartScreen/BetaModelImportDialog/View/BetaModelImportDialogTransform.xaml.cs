/*
 * Code-behind for the beta model import dialog: the import button, the cancel button and the about
 * link each forward to a method on the bound BetaModelImportDialogViewModel.
 */
using Mux.Markup;
using UnityEngine.EventSystems;
using MilaBex.Studio.Dialog.View;
using MilaBex.Studio.StartScreen.BetaModelImportDialog.ViewModel;

namespace MilaBex.Studio.StartScreen.BetaModelImportDialog.View {
    public sealed partial class BetaModelImportDialogTransform : TitledClosableDialogTransform {
        public BetaModelImportDialogTransform() => InitializeComponent();

        public void OnClickImportButton() {
            ((BetaModelImportDialogViewModel)BindingContext).Import();
        }

        public void OnClickCancelButton() {
            ((BetaModelImportDialogViewModel)BindingContext).Cancel();
        }

        /// <summary>
        /// The event data is ignored; the link only asks the view model to open it.
        /// </summary>
        public void OnSelectAboutBetaModelImportLink(BaseEventData eventData) {
            ((BetaModelImportDialogViewModel)BindingContext).OpenAboutBetaModelImportLink();
        }
    }
}
