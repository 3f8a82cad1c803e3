/*
 * Code-behind for the dialog container view, sending backdrop clicks to the bound
 * DialogProviderViewModel to dismiss either the open dialog or the notification.
 */
using Mux.Markup;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.Dialog.View
{
    public sealed partial class DialogContainerTransform : RectTransform
    {
        public DialogContainerTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast is unchecked, so BindingContext must be a DialogProviderViewModel whenever a
        /// backdrop is clicked.
        /// </summary>
        void OnClickBackdrop()
        {
            ((DialogProviderViewModel) BindingContext).Dismiss();
        }   
        
        void OnClickNotificationBackdrop()
        {
            ((DialogProviderViewModel) BindingContext).DismissNotification();
        }
    }
}
