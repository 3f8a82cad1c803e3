/*
 * Code-behind for the rename dialog, sending its confirm and close clicks to the bound
 * RenameDialogViewModel.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.Dialog.ViewModel;

namespace MilaBex.Studio.Dialog.View
{
    public sealed partial class RenameDialogTransform : TitledClosableDialogTransform
    {
        public RenameDialogTransform()
        {
            InitializeComponent();
        }

        void OnClickConfirm()
        {
            ((RenameDialogViewModel) BindingContext).OnConfirm();
        }

        /// <summary>
        /// Overrides the inherited close handler without calling it, so closing the dialog reports
        /// cancellation to the view model.
        /// </summary>
        protected override void OnClickClose()
        {
            ((RenameDialogViewModel) BindingContext).OnCancelled();
        }
    }
}
