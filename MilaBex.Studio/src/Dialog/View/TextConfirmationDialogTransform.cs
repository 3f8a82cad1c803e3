/*
 * Confirmation dialog view with text content; it only loads its markup and takes all other
 * behaviour from ConfirmationDialogTransform.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.Dialog.ViewModel;

namespace MilaBex.Studio.Dialog.View
{
    public sealed partial class TextConfirmationDialogTransform : ConfirmationDialogTransform
    {
        public TextConfirmationDialogTransform()
        {
            InitializeComponent();
        }
    }
}
