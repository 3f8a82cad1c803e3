/*
 * Primary button view, chosen by the selector for the Primitive type; OnClick invokes the callback
 * of the ConfirmationActionViewModel set as its BindingContext.
 */
using MilaBex.Studio.Dialog.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.Dialog.View
{
    public sealed partial class ConfirmationDialogPrimaryButtonTransform : Mux.Markup.RectTransform
    {
        public ConfirmationDialogPrimaryButtonTransform() {
            
            InitializeComponent();
        }


		void OnClick() 
		{
			((ConfirmationActionViewModel)this.BindingContext).InvokeCallback();
		}
    }
}
