/*
 * Assertive confirmation button view; OnClick runs the bound ConfirmationActionViewModel's
 * callback, and any other binding context type makes the cast throw.
 */
using MilaBex.Studio.Dialog.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.Dialog.View
{
    public sealed partial class ConfirmationDialogAssertiveButtonTransform : Mux.Markup.RectTransform
    {
        public ConfirmationDialogAssertiveButtonTransform() {
            
            InitializeComponent();
        }


		void OnClick() 
		{
			((ConfirmationActionViewModel)this.BindingContext).InvokeCallback();
		}
    }
}
