/*
 * Assertive link-style button view: OnClick forwards to InvokeCallback on the bound
 * ConfirmationActionViewModel, so its BindingContext must be that type or the cast throws.
 */
using MilaBex.Studio.Dialog.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.Dialog.View
{
    public sealed partial class ConfirmationDialogAssertiveLinkButtonTransform : Mux.Markup.RectTransform
    {
        public ConfirmationDialogAssertiveLinkButtonTransform() {
            
            InitializeComponent();
        }


		void OnClick() 
		{
			((ConfirmationActionViewModel)this.BindingContext).InvokeCallback();
		}
    }
}
